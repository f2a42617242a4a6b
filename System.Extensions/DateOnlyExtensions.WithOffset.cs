namespace System;

public static class DateOnlyExtensions_WithOffset
{
	/// <summary>
	/// Midnight of the date at the given offset, UTC when none is given; e.g. 2024-03-01 gives
	/// 2024-03-01 00:00 +00:00.
	/// </summary>
	public static DateTimeOffset WithOffset(this DateOnly This, TimeSpan? Offset = null) => new(This.ToDateTime(TimeOnly.MinValue), Offset ?? TimeSpan.Zero);

	/// <summary>
	/// As above; null stays null.
	/// </summary>
	public static DateTimeOffset? WithOffset(this DateOnly? This, TimeSpan? Offset = null) => This?.WithOffset(Offset);
}
