/*
 * Runs an update with no user interaction by chaining the injected detect, acquire and deploy
 * steps. Each step gets the previous step's result instead of the chain stopping early. An error
 * from detection passes through acquisition unchanged, and deployment receives whatever
 * acquisition returned.
 */
using UpdateFramework.Acquire;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Detect;
using UpdateFramework.Deploy;

namespace UpdateFramework.Update;


public class BackgroundUpdateSilently : BackgroundUpdate
{
    protected DetectUpdate DetectUpdate { get; }
    protected AcquirePackage AcquirePackage { get; }
    protected DeployPackage DeployPackage { get; }

    public BackgroundUpdateSilently(
        DetectUpdate DetectUpdate,
        AcquirePackage AcquirePackage,
        DeployPackage DeployPackage)
        : base()
    {
        this.DetectUpdate = DetectUpdate;
        this.AcquirePackage = AcquirePackage;
        this.DeployPackage = DeployPackage;
    }

    /// <summary>
    /// Deployment targets both the running executable's location and the cache, combined as flags,
    /// and its result becomes the overall result.
    /// </summary>
    public override async Task<ResultBase> BackgroundUpdateAsync(
        BackgroundUpdateArgs Args)
    {
        // do a check for updates
        var updateAvailableResult =
            await this.DetectUpdate.CheckForUpdatesAsync(Args.Package)
                .DefaultAwait();

        // if updates exist, download them
        var updateDownloadedResult =
            await this.AcquirePackage.AcquirePackageAsync(updateAvailableResult)
                .DefaultAwait();

        // deploy the updates
        var ret =
            await this.DeployPackage.DeployPackageAsync(
                updateDownloadedResult, 
                InstallLocation.ThisExecutable | InstallLocation.Cache)
            .DefaultAwait();

        return ret;
    }
}
