namespace System;

public static class DateTimeOffsetExtensions_WithOffset
{
	/// <summary>
	/// The same moment shown at the given offset; without one the moment is kept as it is. Null
	/// stays null.
	/// </summary>
	public static DateTimeOffset? WithOffset(this DateTimeOffset? This, TimeSpan? Offset = null) => Offset is { } Value ? This?.ToOffset(Value) : This;

	/// <inheritdoc cref="WithOffset(DateTimeOffset?, TimeSpan?)"/>
	public static DateTimeOffset WithOffset(this DateTimeOffset This, TimeSpan? Offset = null) => Offset is { } Value ? This.ToOffset(Value) : This;
}
