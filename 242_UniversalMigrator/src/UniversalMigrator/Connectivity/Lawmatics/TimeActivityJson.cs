/*
 * Pairs time-activity attributes and links in the generic JSON base record.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TimeActivityJson : JsonBase<TimeActivityJsonAttributes, TimeActivityJsonLinks>
{
}
