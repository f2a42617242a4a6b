/*
 * Defines two JSON option sets and exposes each as a single static instance. Both accept trailing
 * commas, match property names case-insensitively and read and write enums as strings. Default
 * also writes indented output and adds the dynamic converter. AuthorizationState writes compact
 * output without that converter.
 */
using global::System.Text.Json;
using global::System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
		=> new()
		{
			AllowTrailingCommas     = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented           = true,
			Converters =
			{
				Converters.StringEnumConverter(),
				new DynamicJsonConverter(),
			},
		};
}

internal class AuthorizationJsonSerializer : StaticJsonSerializer<AuthorizationJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
		=> new()
		{
			AllowTrailingCommas         = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented               = false,
			Converters =
			{
				Converters.StringEnumConverter(),
			},
		};
}

public static class ConfiguredJsonSerializers
{
	/// <summary>
	/// Default is the serializer that Endpoint.GetJsonAsync uses for response bodies.
	/// </summary>
	public static ConfiguredJsonSerializer Default { get; } = StaticJsonSerializer<CustomJsonSerializer>.Instance;

	public static ConfiguredJsonSerializer AuthorizationState { get; } = StaticJsonSerializer<AuthorizationJsonSerializer>.Instance;
}
