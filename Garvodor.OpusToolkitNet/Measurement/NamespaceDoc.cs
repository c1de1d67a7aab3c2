namespace Garvodor.OpusToolkitNet.Measurement
{
    /// <summary>
    ///   Hidden class to enable namespace documentation
    /// </summary>
    class NamespaceDoc
    {
    }
}
