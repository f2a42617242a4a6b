namespace System;

public static class Versions
{
	/// <summary>
	/// The lowest version, 0.0: every other version compares greater.
	/// </summary>
	public static Version Min { get; } = new(0, 0);
}
