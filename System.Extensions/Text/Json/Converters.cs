using System.Text.Json.Serialization;

namespace System.Text.Json;

/// <summary>
/// Converters added to serializer options, e.g. Converters = { Converters.StringEnumConverter() }.
/// </summary>
public static class Converters
{
	/// <summary>
	/// Writes and reads enums as their names, converted by NamingPolicy when one is given; numbers
	/// are still read.
	/// </summary>
	public static JsonStringEnumConverter StringEnumConverter(JsonNamingPolicy? NamingPolicy = null) => new(NamingPolicy);
}
