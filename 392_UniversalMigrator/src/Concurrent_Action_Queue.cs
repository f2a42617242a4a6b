/*
 * Caps how many queued actions run at once at the limit's count. It uses a ConcurrencyLimiter with
 * an effectively unbounded queue whose waiters are served oldest first.
 */
using Microsoft.Data.SqlClient;
using System.Threading.RateLimiting;
using UniversalMigrator.Agents;

namespace UniversalMigrator
{
    public abstract class Concurrent_Action_Queue<TLimit>
        :
        Action_Queue_Base
        where TLimit : Action_Limit
    {
        public TLimit Limit { get; }
        protected RateLimiter RateLimiter { get; }

        protected virtual int GetPermitLimit()
        {
            return Limit.Limit;
        }

        protected Concurrent_Action_Queue(TLimit Limit)
        {
            this.Limit = Limit;
            // GetPermitLimit is virtual and called from the constructor after Limit is set, so an
            // override runs before its subclass's constructor body.
            var PermitLimit = GetPermitLimit();
            var RateLimitOptions = new ConcurrencyLimiterOptions()
            {
                PermitLimit = PermitLimit,
                QueueLimit = int.MaxValue,
                QueueProcessingOrder = QueueProcessingOrder.OldestFirst
            };

            RateLimiter = new ConcurrencyLimiter(RateLimitOptions);
        }
        protected override async ValueTask<IDisposable> AcquireAsync(CancellationToken Token)
        {
            // Each call asks for one permit, and the returned lease is the disposable that frees
            // the slot.
            return await RateLimiter.AcquireAsync(1, Token);
        }
    }
}
