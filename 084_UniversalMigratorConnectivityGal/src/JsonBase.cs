/*
 * Fixes the JsonRecord key type to string for this connector's JSON records.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record JsonBase : JsonRecord<string>
{
}
