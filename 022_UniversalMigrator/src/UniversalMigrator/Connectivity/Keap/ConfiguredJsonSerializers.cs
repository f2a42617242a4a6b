/*
 * Supplies the serializer shared by the Keap calls. Property names match case-insensitively, so a
 * field such as "access_token" binds to Access_Token. Null properties are left out when writing,
 * and enums are read and written as strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.Keap;

public static class ConfiguredJsonSerializers
{
	public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
}

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		return new()
		{
			PropertyNameCaseInsensitive = true,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
			Converters =
			{
				StringEnumConverter()
			}
		};
	}
}
