namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// The date and time read as a wall-clock time at the given offset, UTC when none is given; e.g.
	/// 2024-03-01 10:00 gives 2024-03-01 10:00 +00:00. The value's kind is not looked at.
	/// </summary>
	public static DateTimeOffset WithOffset(this DateTime This, TimeSpan? Offset = null)
		=> new(DateTime.SpecifyKind(This, DateTimeKind.Unspecified), Offset ?? TimeSpan.Zero);

	/// <summary>
	/// The same for a date and time that may be missing: none gives none.
	/// </summary>
	public static DateTimeOffset? WithOffset(this DateTime? This, TimeSpan? Offset = null)
		=> This is { } Value ? Value.WithOffset(Offset) : null;
}
