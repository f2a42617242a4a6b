/*
 * Turns an exception into a copy of a document context whose Content is replaced by that
 * exception, leaving the other members unchanged.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.RocketMatter.Agents;
internal static class DocumentFileContextExtensions
{
    public static DocumentFileContext? WithError(this DocumentFileContext This, Exception? Error)
    {
        DocumentFileContext? Result = null;

        // A null Error gives null, not the unchanged context, so a null result means there was
        // nothing to report.
        if (Error != null)
        {
            Result = This with
            {
                Content = Error
            };
        }

        return Result;
    }
}
