using System.Text.Json.Serialization;

namespace System.Text.Json;

/// <summary>
/// A JSON value that may be absent, which is not the same as null: request bodies send only the
/// values that are present (a present null is sent as null), and reading JSON leaves a property
/// that the JSON lacks absent. <c>new()</c> and <c>default</c> are absent; a value (null
/// included) converts to a present one.
/// </summary>
[JsonConverter(typeof(OptionalJsonConverter))]
public readonly record struct Optional<T>
{
	public Optional(T Value)
	{
		this.Value = Value;
		IsPresent = true;
	}

	/// <summary>The absent value.</summary>
	public static Optional<T> Undefined => default;

	public bool IsPresent { get; }

	public bool IsMissing => !IsPresent;

	/// <summary>The value; <c>default</c> when absent.</summary>
	public T Value { get; }

	public static implicit operator Optional<T>(T Value) => new(Value);
}

public static class Optional
{
	/// <summary>A present value, with T taken from the argument.</summary>
	public static Optional<T> Create<T>(T Value) => new(Value);
}
