/*
 * Declares a matter-contact record with no members of its own beyond JsonBase<long>.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

public record MatterContactJson : JsonBase<long>
{
}
