using System.Text.Json;
using System.Text.Json.Nodes;

namespace UniversalMigrator.Storage;

/// <summary>
/// A record that keeps, beside its own members, the fields of its source that the model has no
/// member for: one JSON object by field name (<see cref="PacketProperties"/> reads and writes it).
/// </summary>
public interface IHasProperties
{
	string Properties { get; set; }
}

/// <summary>
/// Reads and writes the fields of a record's <see cref="IHasProperties.Properties"/> object.
/// </summary>
public static class PacketProperties
{
	private static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.General);

	/// <summary>
	/// The field's value; default where the record has no such field.
	/// </summary>
	public static T? GetProperty<T>(this IHasProperties This, string Name)
	{
		if (This.Properties.IsBlank() || JsonNode.Parse(This.Properties) is not JsonObject Object || !Object.TryGetPropertyValue(Name, out var Value) || Value is null)
			return default;
		return Value.Deserialize<T>(Options);
	}

	/// <summary>
	/// Sets the field to the value; a null value takes the field away.
	/// </summary>
	public static void SetProperty<T>(this IHasProperties This, string Name, T? Value)
	{
		var Object = This.Properties.IsBlank() ? [] : JsonNode.Parse(This.Properties) as JsonObject ?? [];
		if (Value is null)
			Object.Remove(Name);
		else
			Object[Name] = JsonSerializer.SerializeToNode(Value, Options);
		This.Properties = Object.Count == 0 ? FrameGlobal.EmptyString : Object.ToJsonString(Options);
	}
}
