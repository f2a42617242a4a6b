/*
 * Supplies the shared JSON options for API payloads: lower-case property and enum names,
 * case-insensitive reading, null properties left out on write, and numbers accepted as strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.Converters;

namespace CYNOVIA.FenviRex;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
	protected override JsonSerializerOptions GetOptions()
	{
		return new()
		{
			AllowTrailingCommas = true,
			WriteIndented = true,
			PropertyNamingPolicy = LowerCaseNamingPolicy.Instance,
			PropertyNameCaseInsensitive = true,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			Converters = { StringEnumConverter(LowerCaseNamingPolicy.Instance) },
		};
	}
}
