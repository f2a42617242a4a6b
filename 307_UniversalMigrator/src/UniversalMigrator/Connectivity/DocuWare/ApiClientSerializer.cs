/*
 * Supplies the shared JSON settings for API traffic: case-insensitive property names, trailing
 * commas accepted, compact output and an added enum converter.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
	protected override JsonSerializerOptions GetOptions()
		=> new() {
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented = false,
			Converters = { System.Text.Json.Converters.StringEnumConverter() },
		};
}
