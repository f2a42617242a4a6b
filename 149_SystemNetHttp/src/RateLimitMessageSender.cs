/*
 * Wraps a child sender so that each send first obtains one permit from the configured rate
 * limiter. The child is called only while the permit is held.
 */
using System.Threading.RateLimiting;

namespace System.Net.Http;

public class RateLimitMessageSender<TInput, TOutput> : DelegatingHttpMessageSender<TInput, TOutput>
{
    protected RateLimiter Limiter { get; }

    public RateLimitMessageSender(RateLimitMessageSenderArgs<TInput, TOutput> Args)
            : base(Args)
    {
        // The limiter is required: null args or a null Limiter fail construction with
        // ArgumentException.
        RateLimiter? Value = Args?.Limiter;

        if (Value is null)
        {
            throw new ArgumentException("A rate limiter must be specified");
        }

        Limiter = Value;
    }

    public override async Task<TOutput> SendAsync(TInput Message, CancellationToken Token)
    {
        using RateLimitLease Lease = await Limiter.AcquireAsync(1, Token)
                                                  .DefaultAwait();

        // The lease is disposed when the method exits, so the permit stays held until the child's
        // send has finished. If no permit is granted, InvalidOperationException is thrown and the
        // child is never called.
        if (Lease.IsAcquired)
        {
            return await base.SendAsync(Message, Token)
                             .DefaultAwait();
        }
        else
        {
            throw new InvalidOperationException();
        }
    }
}
