/*
 * Adds a rate limiter to the delegating sender args.
 */
namespace System.Net.Http;

public record RateLimitMessageSenderArgs<TInput, TOutput>
            : DelegatingHttpMessageSenderArgs<TInput, TOutput>
{
    public System.Threading.RateLimiting.RateLimiter? Limiter { get; init; }
}
