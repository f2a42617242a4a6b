/*
 * Wraps one optional person contact under the ClientPerson property.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactPersonRequestJson : JsonRecord
{
	public ContactPersonJson? ClientPerson { get; init; }
}
