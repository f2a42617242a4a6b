/*
 * Holds five fixed delays, from half a second up to five minutes, and steps a current delay one
 * rung up that ladder.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;

internal static class MetricDelays
{
	public static TimeSpan Delay1 { get; } = TimeSpans.OneSecond * 0.5;

	public static TimeSpan Delay2 { get; } = TimeSpans.OneSecond * 1;

	public static TimeSpan Delay3 { get; } = TimeSpans.OneSecond * 5;

	public static TimeSpan Delay4 { get; } = TimeSpans.OneSecond * 30;

	public static TimeSpan Delay5 { get; } = TimeSpans.OneMinute * 5;

	public static TimeSpan Min => Delay1;

	public static TimeSpan Max => Delay5;

	public static ImmutableArray<TimeSpan> All { get; } =
	[
		Delay1,
		Delay2,
		Delay3,
		Delay4,
		Delay5
	];

	public static TimeSpan NextDelay(TimeSpan Current)
	{
		return NextDelay(All.AsSpan(), Current);
	}

	public static TimeSpan NextDelay(ReadOnlySpan<TimeSpan> Delays, TimeSpan Current)
	{
		// A delay not in the list (IndexOf gives -1) restarts at the first rung; 30 s steps to 5
		// min, and 5 min is clamped and stays 5 min. An empty Delays span would throw.
		var CurrentIndex = Delays.IndexOf(Current);
		var NextIndex = CurrentIndex + 1;

		if (NextIndex < 0)
		{
			NextIndex = 0;
		}

		if (NextIndex >= Delays.Length)
		{
			NextIndex = Delays.Length - 1;
		}

		return Delays[NextIndex];
	}
}
