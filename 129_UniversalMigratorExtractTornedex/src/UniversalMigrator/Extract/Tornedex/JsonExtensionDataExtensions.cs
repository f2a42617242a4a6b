using System.Text.Json;

namespace UniversalMigrator.Extract.Tornedex;

/// <summary>
/// Reads the custom columns a row keeps in its JSON extension data, each as the kind its field
/// definition names; a missing column or one of another kind gives null.
/// </summary>
internal static class JsonExtensionDataExtensions
{
	public static JsonElement? TryGetValue(this Dictionary<string, JsonElement>? This, string? Key)
		=> This is not null && Key is not null && This.TryGetValue(Key, out var Value) ? Value : null;

	/// <summary>
	/// Whether the column is present with a value (not JSON null).
	/// </summary>
	public static bool TryGetValue(this JsonElement? This, out JsonElement Value)
	{
		Value = This.GetValueOrDefault();
		return This is { ValueKind: not (JsonValueKind.Null or JsonValueKind.Undefined) };
	}

	public static bool TryGetValue<T>(this T? This, out T Value) where T : struct
	{
		Value = This.GetValueOrDefault();
		return This.HasValue;
	}

	public static decimal? TryGetDecimal(this JsonElement? This)
		=> This is { ValueKind: JsonValueKind.Number } Element && Element.TryGetDecimal(out var Value) ? Value : null;

	public static DateTimeOffset? TryGetDateTimeOffset(this JsonElement? This)
		=> This is { ValueKind: JsonValueKind.String } Element && Element.TryGetDateTimeOffset(out var Value) ? Value : null;
}
