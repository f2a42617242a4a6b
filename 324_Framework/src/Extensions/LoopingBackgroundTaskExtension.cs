/*
 * Turns the single background task into a repeating loop: a starting hook, then iterations for as
 * long as the token allows, then a finishing hook. Each pass waits the initialization delay, runs
 * one iteration if the token still allows it, then waits the completion delay and advances a
 * counter that starts at zero. Both delays default to zero, so a subclass that overrides neither
 * runs its iterations back to back.
 */
namespace Framework.Extensions;

public abstract class LoopingBackgroundTaskExtension
    : BackgroundTaskExtension
{
    protected abstract Task BackgroundLoopIterationAsync(long Iteration, CancellationToken Token);

    #region Helpers

    protected virtual async Task<TimeSpan> GetInitializationDelayAsync(long Iteration)
        => TimeSpan.Zero;
    
    protected virtual async Task<TimeSpan> GetCompletionDelayAsync(long Iteration)
        => TimeSpan.Zero;

    #endregion
    
    protected override async Task BackgroundTaskAsync(CancellationToken Token)
    {
        await this.BackgroundLoopStartingAsync(Token).DefaultAwait();
        await this.BackgroundLoopAsync(Token).DefaultAwait();
        await this.BackgroundLoopFinishedAsync(Token).DefaultAwait();
    }

    protected virtual async Task BackgroundLoopAsync(CancellationToken Token)
    {
        var iteration = 0L;
        while (Token.ShouldContinue())
        {
            await SafeDelay.DelayAsync(
                    await this.GetInitializationDelayAsync(iteration).DefaultAwait(),
                    Token)
                .DefaultAwait();

            // Checked again because cancellation can arrive during the first delay; the iteration
            // is then skipped, but the completion delay and the counter step still run before the
            // loop condition ends the loop.
            if (Token.ShouldContinue())
            {
                try
                {
                    await this.BackgroundLoopIterationAsync(iteration, Token).DefaultAwait();
                }
                catch (Exception ex)
                {
                    // An exception from one iteration is only logged, so a single failing pass
                    // never ends the loop.
                    this.Logger?.Error(ex);
                }
            }
            
            await SafeDelay.DelayAsync(await this.GetCompletionDelayAsync(iteration).DefaultAwait(), Token).DefaultAwait();
            iteration++;
        }
    }

    protected virtual Task BackgroundLoopStartingAsync(CancellationToken Token)
        => Task.CompletedTask;

    protected virtual Task BackgroundLoopFinishedAsync(CancellationToken Token)
        => Task.CompletedTask;
}
