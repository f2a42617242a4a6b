namespace System.Text.Json;

public static class ConfiguredJsonSerializers
{
	/// <summary>
	/// The serializer used where a caller names none: System.Text.Json's own defaults, reading member names in
	/// any case (services send "id" for Id).
	/// </summary>
	public static ConfiguredJsonSerializer Default { get; } = new DefaultJsonSerializer();

	/// <summary>
	/// The defaults, with enums written and read as their names.
	/// </summary>
	public static ConfiguredJsonSerializer NamedEnums { get; } = new NamedEnumsJsonSerializer();

	private sealed class DefaultJsonSerializer : ConfiguredJsonSerializer
	{
		protected override JsonSerializerOptions GetOptions() => new() { PropertyNameCaseInsensitive = true };
	}

	private sealed class NamedEnumsJsonSerializer : ConfiguredJsonSerializer
	{
		protected override JsonSerializerOptions GetOptions() => new() { PropertyNameCaseInsensitive = true, Converters = { new Serialization.JsonStringEnumConverter() } };
	}
}
