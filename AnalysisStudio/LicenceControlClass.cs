// Stands in for the product's licence check of optional features (no copy was found): the licence is kept in
// force, so no optional feature is licensed.
namespace AnalysisStudio
{
    public class LicenceControlClass
    {
        /// <summary>
        /// Always returns false, so SurfSense is never reported as licensed.
        /// </summary>
        public bool IsLicenced_SurfSense()
        {
            return false;
        }
    }
}
