/*
 * Runs a supplied async action and retries it, with no attempt limit, whenever it throws
 * ConflictErrorException or UpdateFailedException. Each retry waits a fixed 5 seconds, and any
 * other exception is rethrown at once.
 */
using CYNOVIA.Clio.Http.Exceptions;
using Serilog;

namespace CYNOVIA.Clio.Caching.Operations;

public record RetryDocumentAction<TJson> : DisplayRecord
{
    public required Func<CancellationToken, Task<TJson>> Action { get; init; }

    public async Task<TJson> InvokeAsync(CancellationToken Token = new CancellationToken())
    {
        var Attempts = 0;
        var MaxDelay = TimeSpans.OneMinute;
        var TotalDelay = TimeSpans.Zero;
        var Delay = TimeSpan.FromSeconds(5);
        while (true)
        {
            try 
            {
                var Result = await Action(Token).DefaultAwait();
                // The message is logged only when at least one retry happened; for example, two
                // retries give Attempts 2 and TotalDelay 10 seconds.
                if (TotalDelay > TimeSpans.Zero)
                    Log.Debug($"Action succeeded after {Attempts} attempts after {TotalDelay.ToHumanReadableString()} delay.");
                return Result;
            }
            catch (ConflictErrorException e)
            {
                e.Ignore(); 
            }
            catch (UpdateFailedException e)
            {
                e.Ignore(); 
            }
            catch (Exception e)
            {
                e.Ignore();
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            // Only the two retryable exceptions reach this point, because success returns and
            // other errors rethrow.
            Attempts++;
            await SafeDelay.DelayAsync(Delay, Token).DefaultAwait();
            TotalDelay += Delay;
        }
    }
}
