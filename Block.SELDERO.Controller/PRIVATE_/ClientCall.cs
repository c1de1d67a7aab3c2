// Every SELDERO/IXROTOR client call, the generated clients' and the first commit's: Mono's WCF client hands an HTTP
// request's completion to the caller's SynchronizationContext, so a call made on the UI thread, which waits for it, never
// completed (the program calls the laser from its panels). A call runs with no context set; on other threads there is none.
namespace PRIVATE_ {
    
    internal static class ClientCall {
        
        /// <summary>
        /// Exceptions from call pass through to the caller unchanged.
        /// </summary>
        public static T Run<T>(System.Func<T> call) {
            System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try {
                return call();
            }
            finally {
                // This runs in finally so the caller's context, possibly null, comes back even
                // when call throws.
                System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
