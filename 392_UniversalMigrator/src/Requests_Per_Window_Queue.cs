/*
 * Throttles queued actions to a permit count per fixed time window. The given limit first passes
 * through GetActualLimit, which by default calls Minimize. The original and resulting limits both
 * stay readable, and the limiter is built from the resulting one.
 */
using System; 
using System.Collections.Immutable;
using Microsoft.Data.SqlClient;

using Framework.WordPress;
using Framework.WebScraping;
using System.Net.Http;
using System.Threading.RateLimiting;
using UniversalMigrator.Agents;

namespace UniversalMigrator
{
    public abstract class Requests_Per_Window_Queue<TLimit>
        :
        Action_Queue_Base
        where TLimit : Windowed_Action_Limit 
    {
        public TLimit OriginalLimit { get; }
        public TLimit ActualLimit { get; }
        protected RateLimiter RateLimiter { get; }

        protected virtual TLimit GetActualLimit(TLimit Limit)
        {
            return Limit.Minimize();
        }

        protected Requests_Per_Window_Queue(TLimit Limit)
        {
            OriginalLimit = Limit;
            // GetActualLimit is virtual and called from the constructor, so an override runs
            // before its subclass's constructor body. OriginalLimit is already set when it runs.
            ActualLimit = GetActualLimit(Limit);
            var PermitLimit = ActualLimit.Limit;
            var Window = ActualLimit.Window;
            // With AutoReplenishment, the limiter's own timer restores permits at each window
            // boundary, so nothing has to call TryReplenish. Waiters beyond the permit count queue
            // without bound and are served oldest first.
            var RateLimitOptions = new FixedWindowRateLimiterOptions()
            {
                AutoReplenishment = true,
                QueueLimit = int.MaxValue,
                QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
                PermitLimit = PermitLimit,
                Window = Window
            }; 
            RateLimiter = new FixedWindowRateLimiter(RateLimitOptions);
        }

        protected override async ValueTask<IDisposable> AcquireAsync(CancellationToken Token)
        {
            return await RateLimiter.AcquireAsync(1, Token);
        }
    }
}
