using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// Reads the service's replies and writes the records kept as packet sources; property names
/// match regardless of case, and numbers may come as text.
/// </summary>
public class ApiClientJsonSerializer : StaticJsonSerializer<ApiClientJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		return new JsonSerializerOptions
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString,
			WriteIndented = false,
			Converters =
			{
				StringEnumConverter(),
			},
		};
	}
}
