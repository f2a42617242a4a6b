/*
 * Limits acquisitions to 7 permits per one-second fixed window that refills automatically, queues
 * any surplus oldest-first with no practical cap, and hands back each lease as an IDisposable.
 */
using System.Threading.RateLimiting;

namespace UniversalMigrator.Extract.IManageWork;

internal class PathRateLimiter
	: Action_Queue_Base
{
	RateLimiter RateLimiter { get; }

	public PathRateLimiter()
		: base()
	{
		var x =
			new FixedWindowRateLimiterOptions
			{
				AutoReplenishment =
					true,

				QueueProcessingOrder =
					QueueProcessingOrder.OldestFirst,

				Window =
					System.TimeSpans.OneSecond,

				QueueLimit =
					int.MaxValue,

				PermitLimit =
					7,
			};

		// Each instance owns its own limiter, so separate instances throttle independently.
		RateLimiter =
			new FixedWindowRateLimiter(
				x
			);
	}

	protected override async ValueTask<IDisposable> AcquireAsync(CancellationToken Token)
	{
		return
			await
				RateLimiter
					.AcquireAsync(cancellationToken: Token)
					.DefaultAwait();
	}
}
