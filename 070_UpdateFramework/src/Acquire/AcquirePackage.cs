/*
 * Defines the acquire step. Subclasses do the acquiring from explicit args, and the overload turns
 * an earlier update-check result into that call: an error result is passed back unchanged, and
 * anything else gives the no-invocation result.
 */
using UpdateFramework.Data.Results;
using UpdateFramework.Detect.Results;

namespace UpdateFramework.Acquire;


public abstract class AcquirePackage : DisplayClass
{
    public abstract Task<ResultBase> AcquirePackageAsync(
        AcquirePackageArgs Args);

    /// <summary>
    /// Only the first listed update is acquired, and an empty Updates list falls through to the
    /// no-invocation result.
    /// </summary>
    public async Task<ResultBase> AcquirePackageAsync(
        ResultBase UpdateCheckResult)
        => UpdateCheckResult switch
        {
            UpdatesExistResult updatesExistResult
                when updatesExistResult.Updates
                    .FirstOrDefault() is { } updatePackage =>
                await this.AcquirePackageAsync(
                    new AcquirePackageArgs()
                    {
                        UpdatePackage = updatePackage
                    })
                .DefaultAwait(),
            ErrorResult errorResult => errorResult,
            _ => Singletons.NoInvocationResult,
        };
}
