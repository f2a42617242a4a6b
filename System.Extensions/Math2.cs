namespace System;

/// <summary>
/// Rounding to a multiple.
/// </summary>
public static class Math2
{
	/// <summary>
	/// The smallest multiple of Multiple that is not below Value, e.g. Ceiling(4899, 100) gives 4900.
	/// </summary>
	public static long Ceiling(long Value, long Multiple) => -Floor(-Value, Multiple);

	/// <summary>
	/// The largest multiple of Multiple that is not above Value, e.g. Floor(4899, 100) gives 4800.
	/// </summary>
	public static long Floor(long Value, long Multiple)
	{
		var Remainder = Value % Multiple;
		if (Remainder < 0)
			Remainder += Math.Abs(Multiple);
		return Value - Remainder;
	}

	/// <summary>
	/// The latest multiple of Interval that is not after Value, keeping its kind, e.g. 10:15:30.900
	/// floored to a second gives 10:15:30.
	/// </summary>
	public static DateTime Floor(DateTime Value, TimeSpan Interval) => new(Floor(Value.Ticks, Interval.Ticks), Value.Kind);
}
