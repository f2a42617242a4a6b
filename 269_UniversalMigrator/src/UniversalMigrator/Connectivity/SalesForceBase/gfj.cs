/*
 * Wraps an HTTP message sender so requests slow down once the API usage reported in responses runs
 * low. Each response's rate-limit headers are parsed into LastHeaders, which every later SendAsync
 * checks first. While usage looks safe, requests go straight through; otherwise they queue one at
 * a time and, if usage is still unsafe, also wait for a fixed-window permit. RespectRateLimits is
 * the entry point that builds the wrapper around an existing sender.
 */
using System.Net.Http;
using Nito.AsyncEx;
using System.Threading.RateLimiting;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public static class MessageSenderExtensions
{
    /// <summary>
    /// Respects rate limits on the specified message sender. There is a guideline for salesforce here: https://www.salesforcetutorial.com/faq/what-are-salesforce-api-call-concurrent-limit and a more accurate page here: https://developer.salesforce.com/docs/atlas.en-us.salesforce_app_limits_cheatsheet.meta/salesforce_app_limits_cheatsheet/salesforce_app_limits_platform_api.htm#rest_api
    /// </summary>
    /// <param name="MaxPercent">The percentage of API calls left before the limiter is engaged.</param>
    public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
        RespectRateLimits
        (
        this IHttpRequestMessageSender<IHttpRequestMessageBuilder,
        HttpResponseMessage> This,
        double? MaxPercent = null
        )
    {
        // Only the percent limit is passed on; the constructor turns a null MaxPercent into 0.1
        // and the unset absolute limit into 50000.
        var args = new RespectRateLimitsMessageSenderArgs
        {
            Child = This,
            PercentLimit = MaxPercent
        };

        return new RespectRateLimitsMessageSender(args);
    }



}


public record RespectRateLimitsMessageSenderArgs : DelegatingHttpMessageSenderArgs<IHttpRequestMessageBuilder, HttpResponseMessage>
{
    public double? PercentLimit { get; init; }
    public int? AbsoluteLimit { get; init; }
}

public class RespectRateLimitsMessageSender : DelegatingHttpMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>
{
    /// <summary>
    /// Shared across concurrent sends. With these starting values IsLimitSafe returns false, since
    /// 1000 - 0 = 1000 is below the default absolute limit of 50000, so requests use the gated path
    /// until a parsed response replaces them.
    /// </summary>
    private volatile Headers.RateLimit LastHeaders = new Headers.RateLimit
    {
        Current = 0,
        Limit = 1000
    };

    public RespectRateLimitsMessageSender(RespectRateLimitsMessageSenderArgs Args) : base(Args)
    {
        PercentLimit = Args?.PercentLimit ?? 0.1;
        AbsoluteLimit = Args?.AbsoluteLimit ?? 50000;

      

        // One permit with an unbounded oldest-first queue serializes the requests that find the
        // limit unsafe.
        Limit_OneConcurrent = new ConcurrencyLimiter(new()
        {
            PermitLimit = 1,
            QueueLimit = int.MaxValue,
            QueueProcessingOrder = QueueProcessingOrder.OldestFirst
        });

        // Allows one permit per window of five TimeSpans.OneSecond, replenished automatically.
        Limit_OnePerMinute = new FixedWindowRateLimiter(new()
        {
            PermitLimit = 1,
            QueueLimit = int.MaxValue,
            QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
            AutoReplenishment = true,
            Window = TimeSpans.OneSecond * 5,
        });
    }
    private RateLimiter Limit_OneConcurrent { get; }
    private RateLimiter Limit_OnePerMinute { get; }

    private double PercentLimit { get; }
    private int AbsoluteLimit { get; }

    private bool IsLimitSafe(Headers.RateLimit Input)
    {
        var x = true;
        if (Input.Current is int Current)
        {
            if (Input.Limit is int Limit)
            {
                // UsedAbsolute is Limit - Current. Example: Limit 100000 and Current 60000 give
                // 40000 and 0.4, which passes the percent check but fails the absolute one. A
                // missing value leaves the result true.
                var UsedAbsolute = Limit - Current;
                var Remaining = (double)UsedAbsolute / Limit;

                if (Remaining < PercentLimit)
                {
                    x = false;
                }
                if (UsedAbsolute < AbsoluteLimit)
                {
                    x = false;
                }
            }
        }

        return x;
    }

    private async Task<HttpResponseMessage>
        BaseSendAsync
        (
        IHttpRequestMessageBuilder Message,
        CancellationToken Token
        )
    {
        var x = await base.SendAsync(Message, Token).DefaultAwait();
        LastHeaders = Headers.RateLimitParser.TryParse(x) ?? LastHeaders;
        return x;
    }

    public override async Task<HttpResponseMessage>
        SendAsync
        (
        IHttpRequestMessageBuilder Message,
        CancellationToken Token
        )
    {
        HttpResponseMessage x = null;

        if (IsLimitSafe(LastHeaders))
        {
            x = await BaseSendAsync(Message, Token).DefaultAwait();
        }
        else
        {
            using (await Limit_OneConcurrent.AcquireAsync(cancellationToken: Token).DefaultAwait())
            {
                // Checked again after the wait, because responses to requests ahead in the queue
                // may have updated LastHeaders.
                if (IsLimitSafe(LastHeaders))
                {
                    x = await BaseSendAsync(Message, Token).DefaultAwait();
                }
                else
                {
                    using (await Limit_OnePerMinute.AcquireAsync(cancellationToken: Token).DefaultAwait())
                    {
                        x = await BaseSendAsync(Message, Token).DefaultAwait();
                    }
                }
            }
        }


        return x;
    }
}
