/*
 * Throttles downloads with a fixed-window rate limiter that grants one permit per window and
 * queues every other caller oldest first, with the queue capped at int.MaxValue.
 */
#pragma warning disable CA1042
using System;
using System.Threading;
using System.Threading.RateLimiting;
using System.Threading.Tasks;
using static System.TimeSpans;

namespace UniversalMigrator.Extract.HelloSign.Agents;

internal class DownloadAgentLimiter : Action_Queue_Base
{
	#region Properties

	private RateLimiter RateLimiter { get; }

	#endregion

	#region DownloadAgentLimiter()

	public DownloadAgentLimiter()
	{
		//One download per three second window.
		var rateLimitOptions = new FixedWindowRateLimiterOptions
		{
			AutoReplenishment = true,
			QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
			Window = OneSecond * 3d,
			QueueLimit = int.MaxValue,
			PermitLimit = 1
		};

		RateLimiter = new FixedWindowRateLimiter(rateLimitOptions);
	}

	/// <summary>
	/// Waits for one permit and hands back the RateLimitLease as the IDisposable.
	/// </summary>
	protected override async ValueTask<IDisposable> AcquireAsync(CancellationToken Token) => await RateLimiter.AcquireAsync(1, Token);

	#endregion
}
