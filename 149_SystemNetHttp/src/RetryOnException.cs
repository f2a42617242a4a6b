/*
 * Calls the child and, when it throws, waits the next delay from Attempts and tries again. With 3
 * delays the child is called at most 4 times.
 */
namespace System.Net.Http;

public class RetryOnException<TInput, TOutput> : RetryHttpMessageSender<TInput, TOutput>
{
    private Func<Exception, bool?> IsExceptionTerminal { get; }

    public RetryOnException(RetryOnExceptionArgs<TInput, TOutput> Args)
            : base(Args)
    {
        // By default the callback returns false, so every exception may be retried.
        IsExceptionTerminal = Args?.IsExceptionTerminal ?? ((Exception x) => false);
    }

    public override async Task<TOutput> SendAsync(TInput Message, CancellationToken Token)
    {
        // Starting at -1 makes the first failure use Attempts[0].
        int Index = -1;

        TOutput Retval;

        while (true)
        {
            try
            {
                Retval = await base.SendAsync(Message, Token)
                                   .DefaultAwait();
                break;
            }
            catch (Exception E)
            {
                E.Ignore();
                Index += 1;

                // True when the callback returns false or null; only then may the exception be
                // retried.
                bool IsTerminal = !(IsExceptionTerminal(E) ?? false);
                bool HasRetry = Index < Attempts.Length;

                if (HasRetry && IsTerminal)
                {
                    await Task.Delay(Attempts[Index], Token).DefaultAwait();
                    continue;
                }
                else
                {
                    // A bare throw rethrows the caught exception with its stack intact once the
                    // delays run out or the exception is refused.
                    throw;
                }
            }
        }

        return Retval;
    }
}
