namespace System;

public static class RandomExtensions
{
	/// <summary>
	/// A random duration from zero up to (not including) Max; zero when Max is zero.
	/// </summary>
	public static TimeSpan NextTimeSpan(this Random This, TimeSpan Max) => TimeSpan.FromTicks(This.NextInt64(Max.Ticks));

	/// <summary>
	/// A random duration from Min up to (not including) Max, e.g. between one and two hours; Min when
	/// the two are equal.
	/// </summary>
	public static TimeSpan NextTimeSpan(this Random This, TimeSpan Min, TimeSpan Max) => TimeSpan.FromTicks(This.NextInt64(Min.Ticks, Max.Ticks));

	/// <summary>
	/// A new random text (letters and digits), different on each call.
	/// </summary>
	public static string RandomString() => Guid.NewGuid().ToString("N");
}
