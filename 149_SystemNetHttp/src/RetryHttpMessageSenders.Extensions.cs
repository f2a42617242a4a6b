/*
 * Static helpers that compute a retry delay from a Retry-After header, a random amount, or a
 * position in a delay list.
 */
using System.Collections.Immutable;
using System.Net.Http.Headers;

namespace System.Net.Http;

public static class RetryHttpMessageSenders
{
    public static TimeSpan? GetDelayFromRetryAfter(DateTimeOffset Now, HttpResponseMessage Input)
    {
        TimeSpan? ret = null;

        if (Input.Headers.RetryAfter is RetryConditionHeaderValue RetryAfter)
        {
            // If Date is missing, Now is used; if Delta is missing, zero is used. For example,
            // Delta 30s with no Date gives Now+30s-Now = 30s.
            TimeSpan Diff = (RetryAfter.Date ?? Now) + (RetryAfter.Delta ?? TimeSpans.Zero) - Now;

            // A zero or past result yields null, so only positive waits are returned.
            if (Diff > TimeSpans.Zero)
            {
                ret = Diff;
            }
        }

        return ret;
    }

    public static TimeSpan GetRandomDelay(TimeSpan Max)
    {
        return Random.Shared.NextTimeSpan(Max);
    }

    public static TimeSpan? GetDelayFromIndex(ImmutableArray<TimeSpan> Delays, int Attempt)
    {
        return Delays.GetIfPresent(Attempt);
    }

    public static TimeSpan? GetDelayFromIndexOrMax(ImmutableArray<TimeSpan> Delays, int Attempt)
    {
        // When the index has no entry and the list is non-empty, the last delay is reused.
        TimeSpan? ret = Delays.GetIfPresent(Attempt);

        if ((ret is null) && Delays.Any())
        {
            ret = Delays.Last();
        }

        return ret;
    }
}
