/*
 * Stage resource, pairing its attribute and link record types.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record StageJson : JsonBase<StageJsonAttributes, StageJsonLinks>
    {
    }
}
