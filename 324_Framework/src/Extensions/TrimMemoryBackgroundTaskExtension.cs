/*
 * Looping background task that calls GarbageCollection.CollectAggressive each iteration and
 * returns one minute as its completion delay.
 */
using Framework.Extensions;

namespace Framework.Extensions;

public class TrimMemoryBackgroundTaskExtension : LoopingBackgroundTaskExtension
{
    protected override async Task<TimeSpan> GetCompletionDelayAsync(long Iteration)
        => TimeSpans.OneMinute;

    protected override async Task BackgroundLoopIterationAsync(long Iteration, CancellationToken Token)
        => GarbageCollection.CollectAggressive();
}
