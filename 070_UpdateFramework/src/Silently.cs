/*
 * Holds one shared silent instance of each update step. The acquire step is wired to the cache,
 * and the background updater to the detect, acquire and deploy steps.
 */
using UpdateFramework.Acquire;
using UpdateFramework.Detect;
using UpdateFramework.Deploy;
using UpdateFramework.Invoke;
using UpdateFramework.Update;

namespace UpdateFramework
{
    /// <summary>
    ///     Groups all "Silent" UpdateFramework objects under
    ///     their proper static types.
    /// </summary>
    /// <remarks>
    ///     Using of these static properties explicitly ties
    ///     your type definition into the UpdateFramework 
    ///     assembly.
    /// </remarks>
    public static class Silently
    {
        /// <summary>
        /// Static initializers run in textual order, so CachePackage must stay above
        /// AcquirePackage, and DetectUpdate, AcquirePackage and DeployPackage must stay above
        /// BackgroundUpdate; reordering them would pass null to those constructors.
        /// </summary>
        public static DetectUpdate DetectUpdate { get; } = new DetectUpdateSilently();

        public static PackageCacheRoot CachePackage { get; } = new SilentPackageCacheRoot();

        public static AcquirePackage AcquirePackage { get; } = new AcquirePackageSilently(CachePackage);

        public static DeployPackage DeployPackage { get; } = new DeployPackageSilently();

        public static InvokePackage InvokePackage { get; } = new InvokePackageSilently();

        public static BackgroundUpdate BackgroundUpdate { get; } = new BackgroundUpdateSilently(DetectUpdate, AcquirePackage, DeployPackage);
    }
}
