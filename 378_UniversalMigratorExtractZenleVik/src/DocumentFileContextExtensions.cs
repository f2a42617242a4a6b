namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Utility methods on documentfilecontext providing additional behaviour.
/// </summary>
static class DocumentFileContextExtensions
{
    /// <summary>
    /// Returns a copy of the context carrying the supplied error as its content, or null when there is no error.
    /// </summary>
    public static DocumentFileContext? WithError(this DocumentFileContext This, Exception Error)
    {
        DocumentFileContext? result = null;

        // With a null error the original context is not copied, and the caller receives null
        // rather than an unchanged context.
        if (Error is not null)
        {
            // The "with" expression copies every other member, including the client and paths, and
            // replaces only the content.
            result = This with { Content = Error };
        }

        return result;
    }
}
