using System.Data;
using System.Text.Json.Serialization;

namespace System.Text.Json;

/// <summary>
/// Base of the records read from and written to JSON. Its one member keeps the properties that the
/// derived record does not declare, so they can be read or handed on to another record.
/// </summary>
public record JsonRecord : DisplayRecord
{
	[JsonExtensionData]
	public Dictionary<string, JsonElement>? JsonExtensionData { get; init; }
}

/// <summary>
/// A JSON record keyed by <see cref="IdRecord{TId}.Id"/> (the "id" property).
/// </summary>
public record JsonRecord<T> : IdRecord<T>;
