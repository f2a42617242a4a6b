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

	/// <summary>
	/// The pieces of the record text that a hand-written ToString and PrintMembers put together, in the
	/// shape of a record's own: "Name { A = 1, B = 2 }".
	/// </summary>
	protected string TypeStart => GetType().Name;

	protected const string TypeEndClosePropertiesStart = " { ";

	protected const string ParentPropertyDelimiter = ", ";

	protected const string PropertyNameValueDelimiter = " = ";

	protected const string PropertyDelimiterStart = ", ";
}

/// <summary>
/// A JSON record keyed by <see cref="IdRecord{TId}.Id"/> (the "id" property).
/// </summary>
public record JsonRecord<T> : IdRecord<T>;
