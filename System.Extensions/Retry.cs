namespace System;

public static partial class Retry
{
	/// <summary>
	/// The waits before each retry where a caller gives none: 1, 5, 15, 30 and 60 seconds.
	/// </summary>
	public static ImmutableArray<TimeSpan> DefaultDelays { get; } =
	[
		TimeSpan.FromSeconds(1),
		TimeSpan.FromSeconds(5),
		TimeSpan.FromSeconds(15),
		TimeSpan.FromSeconds(30),
		TimeSpan.FromSeconds(60),
	];
}
