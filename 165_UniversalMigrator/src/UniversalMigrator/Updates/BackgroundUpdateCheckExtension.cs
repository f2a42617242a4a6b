/*
 * Asks the shared update queue for an update check on every loop iteration, and gives the base
 * loop a fixed one-hour completion delay whatever the iteration number.
 */
using Framework.Extensions;
using System.Threading.Tasks;

namespace UniversalMigrator.Updates;

public class BackgroundUpdateCheckExtension : LoopingBackgroundTaskExtension
{
    public required BackgroundUpdateQueueExtension Queue { protected get; init; }

    protected override async Task<TimeSpan> GetCompletionDelayAsync(long Iteration)
    {
        return TimeSpans.OneHour;
    }

    protected override async Task BackgroundLoopIterationAsync(long Iteration, CancellationToken Token)
    {
        await Queue.QueueAsync(Token).DefaultAwait();
    }
}
