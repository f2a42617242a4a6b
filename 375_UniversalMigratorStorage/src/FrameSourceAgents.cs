/*
 * Names the custom SQL source agent by its member name in kebab case.
 */
namespace UniversalMigrator.Storage;

public static class FrameSourceAgents
{
    public static string CustomSql { get; } = nameof(CustomSql).KebabCase();
}
