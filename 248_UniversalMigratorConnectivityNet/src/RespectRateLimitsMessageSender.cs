/*
 * Wraps an inner HTTP sender and resends when the server answers 429 Too Many Requests with a
 * numeric RateLimit-Reset or Retry-After header. In that case it waits, then passes the same
 * request builder to the inner sender again, repeating until some other response arrives. Any
 * other status, or a 429 with neither header parseable, goes back to the caller unchanged.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.NetDocuments;

internal record RespectRateLimitsMessageSenderArgs : DelegatingHttpMessageSenderArgs<IHttpRequestMessageBuilder, HttpResponseMessage>
{
}

internal class RespectRateLimitsMessageSender : DelegatingHttpMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
{
    public RespectRateLimitsMessageSender(RespectRateLimitsMessageSenderArgs Args)
        : base(Args)
    {
    }

    public override async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        var Attempt = 0;
        // The wait is always this fixed 30 seconds. The parsed header values only decide whether
        // to retry, not how long to wait.
        var Delay = TimeSpan.FromSeconds(30);

        while (true)
        {
            var Response = await base.SendAsync(Message, Token).DefaultAwait();

            if (Response.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
            {
                long? RetryAfter = default(long?);
                long? RateLimit = default(long?);

                // Only the first value of each header is read, and it counts only if it parses as
                // a long.
                if (Response.Headers.TryGetValues("RateLimit-Reset", out var RateLimitHeaders)
                    && RateLimitHeaders.FirstOrDefault() is { } RateLimitHeader
                    && RateLimitHeader.Parse().AsLong().TryGetValue() is { } Rate)
                {
                    RetryAfter = Rate;
                }

                if (Response.Headers.TryGetValues("Retry-After", out var RetryHeaderCollection)
                    && RetryHeaderCollection.FirstOrDefault() is { } RetryHeader
                    && RetryHeader.Parse().AsLong().TryGetValue() is { } Retry)
                {
                    RateLimit = Retry;
                }

                // There is no limit on attempts: while the server keeps sending 429 with either
                // header, the loop keeps waiting and resending. Token goes to both the send and
                // the delay.
                if (RetryAfter.HasValue || RateLimit.HasValue)
                {
                    await SafeDelay.DelayAsync(Delay, Token).DefaultAwait(ConfigureAwaitOptions.None);

                    Attempt++;

                    continue;
                }
            }

            return Response;
        }
    }
}
