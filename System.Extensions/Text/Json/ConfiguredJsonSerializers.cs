namespace System.Text.Json;

public static class ConfiguredJsonSerializers
{
	/// <summary>
	/// The serializer used where a caller names none: System.Text.Json's own defaults.
	/// </summary>
	public static ConfiguredJsonSerializer Default { get; } = new DefaultJsonSerializer();

	private sealed class DefaultJsonSerializer : ConfiguredJsonSerializer
	{
		protected override JsonSerializerOptions GetOptions() => new();
	}
}
