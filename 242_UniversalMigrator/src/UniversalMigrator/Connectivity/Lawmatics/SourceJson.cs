/*
 * Source resource, pairing its attribute and link record types.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record SourceJson : JsonBase<SourceJsonAttributes, SourceJsonLinks>
    {
    }
}
