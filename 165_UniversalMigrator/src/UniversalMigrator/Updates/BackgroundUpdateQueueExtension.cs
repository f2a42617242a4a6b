/*
 * Runs one silent update pass (detect, acquire, deploy) for each queued item and remembers the
 * first deployment that succeeds. The constructor builds event-raising wrappers around the detect,
 * acquire and deploy steps, then gives them to the combined background update. It re-exposes each
 * wrapper's start and finish events as properties of this class. After a deployment has been
 * stored, later items skip all update work and only raise UpdateDeployed again with the stored
 * result.
 */
using Framework.Extensions;
using System.Events.Async;
using System.Threading.Tasks;
using UpdateFramework;
using UpdateFramework.Acquire;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;
using UpdateFramework.Detect;
using UpdateFramework.Deploy;
using UpdateFramework.Deploy.Results;
using UpdateFramework.Update;

namespace UniversalMigrator.Updates;

public class BackgroundUpdateQueueExtension : QueuedTaskExtension
{
    public PackageJson Package { get; }

    public BackgroundUpdateQueueExtension(PackageJson Package)
    {
        this.Package = Package;

        // The order matters: the three step wrappers must exist before BackgroundUpdateSilently is
        // built from them.
        DetectUpdate = Silently.DetectUpdate.WithEvents();
        AcquirePackage = Silently.AcquirePackage.WithEvents();
        DeployPackage = new CustomDeployPackage().WithEvents();
        BackgroundUpdate = new BackgroundUpdateSilently(DetectUpdate, AcquirePackage, DeployPackage).WithEvents();

        CheckForUpdatesStarting = DetectUpdate.CheckForUpdatesStarting;
        CheckForUpdatesFinished = DetectUpdate.CheckForUpdatesFinished;
        AcquirePackageStarting = AcquirePackage.AcquirePackageStarting;
        AcquirePackageFinished = AcquirePackage.AcquirePackageFinished;
        DeployPackageStarting = DeployPackage.DeployPackageStarting;
        DeployPackageFinished = DeployPackage.DeployPackageFinished;
        BackgroundUpdateStarting = BackgroundUpdate.BackgroundUpdateStarting;
        BackgroundUpdateFinished = BackgroundUpdate.BackgroundUpdateFinished;
    }

    /// <summary>
    /// Raised after every processed item once a deployment has been stored, not just the first
    /// time.
    /// </summary>
    public AsyncMethod<object, UpdateDeployedResult> UpdateDeployed { get; } = new();

    protected DetectUpdateWithEvents DetectUpdate { get; }
    protected AcquirePackageWithEvents AcquirePackage { get; }
    protected DeployPackageWithEvents DeployPackage { get; }
    protected BackgroundUpdateWithEvents BackgroundUpdate { get; }

    public AsyncMethod<object, CheckForUpdatesArgs> CheckForUpdatesStarting { get; }
    public AsyncMethod<object, (CheckForUpdatesArgs Args, ResultBase Result)> CheckForUpdatesFinished { get; }
    public AsyncMethod<object, AcquirePackageArgs> AcquirePackageStarting { get; }
    public AsyncMethod<object, (AcquirePackageArgs Args, ResultBase Result)> AcquirePackageFinished { get; }
    public AsyncMethod<object, DeployPackageArgs> DeployPackageStarting { get; }
    public AsyncMethod<object, (DeployPackageArgs Args, ResultBase Result)> DeployPackageFinished { get; }
    public AsyncMethod<object, BackgroundUpdateArgs> BackgroundUpdateStarting { get; }
    public AsyncMethod<object, (BackgroundUpdateArgs Args, ResultBase Result)> BackgroundUpdateFinished { get; }

    /// <summary>
    /// Stays null until a pass returns an UpdateDeployedResult; after that it is never cleared, so
    /// there is no second deployment.
    /// </summary>
    protected UpdateDeployedResult? UpdateDeployedResult { get; private set; }

    /// <summary>
    /// Item is not read, so every queued item triggers the same work.
    /// </summary>
    protected override async Task ProcessItemAsync(object Item, CancellationToken Token)
    {
        {
            if (UpdateDeployedResult == null)
            {
                // Clears executables that an earlier self-replacement moved aside. This happens
                // before each new attempt so that they do not pile up.
                SelfReplacement.DeleteTempUpdateFiles();
                var Result = await BackgroundUpdate.BackgroundUpdateAsync(Package).DefaultAwait();

                if (Result is UpdateDeployedResult UpdateDeployedResult)
                    this.UpdateDeployedResult = UpdateDeployedResult;
            }
        }

        if (UpdateDeployedResult is { } UpdateDeployedResult_)
        {
            await UpdateDeployed.InvokeAsync(this, UpdateDeployedResult_).DefaultAwait(ConfigureAwaitOptions.None);
        }
    }
}
