using System.Text.Json;

namespace System;

/// <summary>
/// Turns plain values into <see cref="Optional{T}"/> ones for request bodies.
/// </summary>
public static class OptionalConversions
{
	/// <summary>
	/// The value as a present Optional, null included.
	/// </summary>
	public static Optional<T> ToOptional<T>(this T This) => new(This);

	/// <summary>
	/// A present value as its non-nullable form; an absent value or a present null gives the absent
	/// value, so a null is left out of the body.
	/// </summary>
	public static Optional<T> NotNullable<T>(this Optional<T?> This) where T : struct => This is { IsPresent: true, Value: { } Value } ? new(Value) : default;
}
