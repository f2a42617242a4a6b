/*
 * Flushes every client from the factory on a loop: the first flush happens as soon as the loop
 * starts, since the initialization delay stays zero, and later flushes follow one minute apart.
 * Once the loop ends, one last flush sends anything still buffered.
 */
using Framework.Extensions;

namespace Framework.Telemetry;

public class TelemetryFlushingExtension
    : LoopingBackgroundTaskExtension
{
    #region Required Properties

    public required TelemetryClientFactory Factory { protected get; init; }

    #endregion

    protected override async Task<TimeSpan> GetCompletionDelayAsync(long Iteration)
    {
        return TimeSpans.OneMinute;
    }

    protected override async Task BackgroundLoopIterationAsync(
        long Iteration,
        CancellationToken Token)
    {
        await this.FlushAsync().DefaultAwait();
    }

    protected override async Task BackgroundLoopFinishedAsync(CancellationToken Token)
    {
        await this.FlushAsync().DefaultAwait();
    }

    private async Task FlushAsync()
    {
        foreach (var client in this.Factory.Clients)
        {
            // CancellationToken.None lets each flush run to completion even after the loop's token
            // has been cancelled.
            await client.FlushAsync(CancellationToken.None).DefaultAwait();
        }
    }
}
