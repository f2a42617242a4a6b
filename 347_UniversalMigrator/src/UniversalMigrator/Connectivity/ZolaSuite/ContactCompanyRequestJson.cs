/*
 * Wraps a single company contact under the ClientCompany property.
 */
using System.Text.Json;


namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactCompanyRequestJson : JsonRecord
{
	public required ContactCompanyJson ClientCompany { get; init; }
}
