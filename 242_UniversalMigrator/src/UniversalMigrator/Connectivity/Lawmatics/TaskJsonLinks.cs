/*
 * Task links: lists of user and tag id references, plus one taskable reference.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TaskJsonLinks : JsonLinks
{
    public DataJsonList<IdReferenceJson> Users { get; init; } = null!;

    public DataJsonList<IdReferenceJson> Tags { get; init; } = null!;

    public DataJson<IdReferenceJson> Taskable { get; init; } = null!;
}
