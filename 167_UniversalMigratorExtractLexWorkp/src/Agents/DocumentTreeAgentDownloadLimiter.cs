/*
 * Holds one shared concurrency limiter that lets eight holders run at once and queues every
 * further request, oldest first.
 */
using System;
using System.Threading.RateLimiting;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal class DocumentTreeAgentDownloadLimiter : DisplayClass
{
	public RateLimiter Limiter { get; }

	public DocumentTreeAgentDownloadLimiter() : base()
	{
		// Math.Max(1, 8) gives 8.
		int Limit = Math.Max(1, 8);

		ConcurrencyLimiterOptions Options = new ConcurrencyLimiterOptions
		{
			PermitLimit = Limit,
			QueueLimit = int.MaxValue,
			QueueProcessingOrder = QueueProcessingOrder.OldestFirst
		};

		this.Limiter = new ConcurrencyLimiter(Options);
	}
}
