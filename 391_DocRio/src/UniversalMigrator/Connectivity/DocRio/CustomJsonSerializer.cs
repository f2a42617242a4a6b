/*
 * Sets the JSON options for service payloads: trailing commas allowed, property names matched in
 * any case, indented output, and enums written as strings.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.DocRio;

internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
{
	protected override JsonSerializerOptions GetOptions()
		=> new JsonSerializerOptions { AllowTrailingCommas = true, PropertyNameCaseInsensitive = true, WriteIndented = true, Converters = { StringEnumConverter() } };
}
