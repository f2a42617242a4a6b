using System.Text.Json;

namespace CYNOVIA.Clio.Http.Serialization;

public static class ConfiguredJsonSerializers
{
	public static ConfiguredJsonSerializer Http { get; } = StaticJsonSerializer<HttpJsonSerializer>.Instance;
}

public class HttpJsonSerializer : StaticJsonSerializer<HttpJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		// Lenient reading: trailing commas and any property-name casing are accepted, while names
		// are written in lower case.
		JsonSerializerOptions v1 = new()
		{
			AllowTrailingCommas = true,
			WriteIndented = true,

			PropertyNamingPolicy = LowerCaseNamingPolicy.Instance,
			DictionaryKeyPolicy = LowerCaseNamingPolicy.Instance,
			PropertyNameCaseInsensitive = true,
			DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull,

			// Required members are not required keys: replies leave out what they do not hold (an
			// error reply has no data, a first page no previous link).
			TypeInfoResolver = new System.Text.Json.Serialization.Metadata.DefaultJsonTypeInfoResolver
			{
				Modifiers = { x => x.Properties.ForEach(y => y.IsRequired = false) }
			}
		};

		// Enums travel as their names, not as numbers.
		v1.Converters.Add(new System.Text.Json.Serialization.JsonStringEnumConverter());
		v1.Converters.Add(NullableDateTimeOffsetParseJsonConverter.Instance);

		return v1;
	}
}
