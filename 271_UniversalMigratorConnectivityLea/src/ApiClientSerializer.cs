/*
 * Supplies JSON options that read property names case-insensitively, accept trailing commas, write
 * compact output and convert enums as strings.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
	{
	protected override JsonSerializerOptions GetOptions()
		{
		return new JsonSerializerOptions
			{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented = false,
			Converters =
			    {
			    StringEnumConverter(),
			    },
			};
		}
	}
