/*
 * Prebuilt include requests that name the extra fields to ask for per resource kind. Aspect and
 * Type ask for the same three fields, while Node and Version ask only for Keys.Properties.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

internal static class DefaultIncludes
{
    public static ArgRequest Group { get; } = ArgRequests.Include(
        Keys.IsRoot,
        Keys.Assignee);

    public static ArgRequest Aspect { get; } = ArgRequests.Include(
        Keys.Properties,
        Keys.Aspects,
        Keys.IsFile);

    public static ArgRequest Type { get; } = ArgRequests.Include(
        Keys.Properties,
        Keys.Aspects,
        Keys.IsFile);

    public static ArgRequest Node { get; } = ArgRequests.Include(
        Keys.Properties);

    public static ArgRequest Version { get; } = ArgRequests.Include(
        Keys.Properties);
}
