/*
 * Resends the same request while the child's response is classified as a CDN error, waiting
 * between tries; any other response is returned. The number of tries is not capped, so the loop
 * ends only on a non-CDN response, an exception, or cancellation.
 */
namespace System.Net.Http;

public class RetryOnCdnError<TInput> : RetryHttpMessageSender<TInput, HttpResponseMessage>
{
    public RetryOnCdnError(RetryOnCdnErrorArgs<TInput> Args)
            : base(Args)
    {
    }

    /// <summary>
    /// Returns false for every code, so the jitter step below is skipped.
    /// </summary>
    protected bool ShouldRandomizeDelay(HttpStatusCode Input)
    {
        return false;
    }

    public override async Task<HttpResponseMessage> SendAsync(TInput Message, CancellationToken Token)
    {
        int Attempt = 0;

        while (true)
        {
            // Each pass checks cancellation before the next request is sent.
            Token.ThrowIfCancellationRequested();

            HttpResponseMessage Response = await base.SendAsync(Message, Token)
                                                     .DefaultAwait();

            if (CdnDetection.IsCdnError(Response))
            {
                DateTimeOffset Now = DateTimeOffset.Now;
                // The delay starts as the list entry for this attempt, or the last entry once the
                // list runs out.
                TimeSpan? CurrentTime = RetryHttpMessageSenders.GetDelayFromIndexOrMax(Attempts, Attempt);

                // A positive Retry-After value replaces the list delay.
                if (RetryHttpMessageSenders.GetDelayFromRetryAfter(Now, Response) is TimeSpan HeaderTime)
                {
                    CurrentTime = HeaderTime;
                }

                if (ShouldRandomizeDelay(Response.StatusCode))
                {
                    CurrentTime = CurrentTime ?? TimeSpans.Zero;

                    // Jitter is a random amount up to the previous attempt's delay, added to the
                    // current one.
                    if (RetryHttpMessageSenders.GetDelayFromIndexOrMax(Attempts, Attempt - 1) is TimeSpan PreviousTime)
                    {
                        TimeSpan RandomTime = RetryHttpMessageSenders.GetRandomDelay(PreviousTime);

                        CurrentTime = CurrentTime + RandomTime;
                    }
                }

                // With an empty delay list and no usable Retry-After, the wait is one minute.
                await SafeDelay.DelayAsync(CurrentTime ?? TimeSpans.OneMinute, Token).DefaultAwait();
                Attempt++;
            }
            else
            {
                return Response;
            }
        }
    }
}
