/*
 * Base for retrying senders that holds the ordered list of delays between attempts.
 */
using System.Collections.Immutable;

namespace System.Net.Http;

public abstract class RetryHttpMessageSender<TInput, TOutput> : DelegatingHttpMessageSender<TInput, TOutput>
{
    public ImmutableArray<TimeSpan> Attempts { get; }

    protected RetryHttpMessageSender(RetryHttpMessageSenderArgs<TInput, TOutput> Args)
            : base(Args)
    {
        // Null args or a null Attempts value fall back to Retry.DefaultDelays.
        Attempts = Args.GetAttempts();
    }
}
