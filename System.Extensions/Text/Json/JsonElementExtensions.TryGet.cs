namespace System.Text.Json;

/// <summary>
/// Reads a value of one JSON kind from an element that may be absent; an absent element or one of
/// another kind gives null instead of an exception.
/// </summary>
public static class JsonElementExtensions_TryGet
{
	/// <summary>The text of a JSON string; a number or any other kind gives null, not its text.</summary>
	public static string? TryGetString(this JsonElement? This)
		=> This is { ValueKind: JsonValueKind.String } Element ? Element.GetString() : null;

	/// <summary>A JSON number that is a whole number within the 64-bit range; anything else gives null.</summary>
	public static long? TryGetInt64(this JsonElement? This)
		=> This is { ValueKind: JsonValueKind.Number } Element && Element.TryGetInt64(out var Value) ? Value : null;

	/// <summary>A JSON number as a double; anything else gives null.</summary>
	public static double? TryGetDouble(this JsonElement? This)
		=> This is { ValueKind: JsonValueKind.Number } Element && Element.TryGetDouble(out var Value) ? Value : null;

	/// <summary>A JSON true or false; anything else gives null.</summary>
	public static bool? TryGetBool(this JsonElement? This)
		=> This?.ValueKind switch
		{
			JsonValueKind.True => true,
			JsonValueKind.False => false,
			_ => null
		};
}
