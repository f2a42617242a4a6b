/*
 * JSON response record that adds no properties to JsonRecord.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record ResponseJson
	: JsonRecord
{
}
