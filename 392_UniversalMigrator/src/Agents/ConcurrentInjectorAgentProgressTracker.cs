/*
 * Counts processed items by type under a lock, keeping a running total and a per-phase counter,
 * and logs progress through Logger.ShowProgress. Logging happens on a timed loop in
 * SweepAndLogAsync and at milestones in Count. Each sweep resets the phase counter, so phase
 * figures cover only items since the previous log.
 */
using Framework;

using static System.TimeSpans;

namespace UniversalMigrator.Agents;
internal class ConcurrentInjectorAgentProgressTracker
{
	private object synclock { get; } = new object();

	protected ILogger Logger { get; }
	protected Localizer Localizer { get; }
	protected DateTimeOffset Started_At { get; }
	protected Counter<Type> Total { get; private set; }
	protected Counter<Type> Phase { get; private set; }
	public ConcurrentInjectorAgentProgressTracker(ILogger Logger, Localizer Localizer)
	{
		this.Logger = Logger;
		this.Localizer = Localizer;

		this.Started_At = DateTimeOffset.Now;
		this.Total = new();
		this.Phase = new();
	}

	public async Task SweepAndLogAsync(TimeSpan? Every = null, CancellationToken Token = default)
	{
		TimeSpan Duration = Every ?? OneMinute;
		while(Token.ShouldContinue())
		{
			await SafeDelay.DelayAsync(Duration, Token).DefaultAwait(ConfigureAwaitOptions.None);
			SweepAndLog();
		}
	}

	public void Count(object tret)
	{
		long total = 0;
		lock(synclock)
		{
			Total.Add(tret);
			Phase.Add(tret);
			total = Total.Total;
		}

		// Logs at totals 1, 5, 25, 100, 250 and 500, and at each multiple of 1000, using the total
		// copied under the lock.
		if(total == 1 || total == 5 || total == 25 || total == 100 || total == 250 || total == 500 || total % 1000 == 0)
			SweepAndLog();
	}
	private void SweepAndLog()
	{
		lock(synclock)
		{
			Logger.ShowProgress(Total, Phase, Localizer, Started_At);
			Phase = new();
		}
	}

}
