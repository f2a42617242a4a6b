/*
 * Turns an optional exception into a copy of the context that carries the exception as its
 * content, or into null when there is no exception.
 */
namespace UniversalMigrator.Extract.DropBox.Agents;

internal static class DocumentFileContextExtensions
{
    public static DocumentFileAgentContext? WithError(this DocumentFileAgentContext This, Exception? Error)
        => Error is null ? null : This with { Content = Error };
}
