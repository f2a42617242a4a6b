/*
 * Record naming a client application by its string id.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public record class ApiClientApplication : IdRecord<string>
{
}
