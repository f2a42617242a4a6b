namespace System;

public static partial class TimeSpanExtensions
{
	/// <summary>
	/// The duration in words, largest unit first, leaving out units that are zero, e.g. 65 seconds
	/// gives "1 minute 5 seconds"; a duration under one second gives its milliseconds.
	/// </summary>
	public static string ToHumanReadableString(this TimeSpan This)
	{
		var Value = This;
		var Parts = new List<string>();

		void Add(int Count, string Unit)
		{
			if (Count != 0)
			{
				Parts.Add(Count == 1 ? $"1 {Unit}" : $"{Count} {Unit}s");
			}
		}

		Add(Value.Days, "day");
		Add(Value.Hours, "hour");
		Add(Value.Minutes, "minute");
		Add(Value.Seconds, "second");

		if (Parts.Count == 0)
		{
			Parts.Add($"{Value.Milliseconds} ms");
		}

		return string.Join(" ", Parts);
	}
}
