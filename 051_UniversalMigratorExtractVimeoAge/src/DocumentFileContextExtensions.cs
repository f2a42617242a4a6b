/*
 * Copies the context with Content set to the given error, or returns null when the error is null.
 */
namespace UniversalMigrator.Extract.Vimeo.Agents;

internal static class DocumentFileContextExtensions
{
  public static DocumentFileContext? WithError(
    this DocumentFileContext This,
    Exception? Error)
  {
    DocumentFileContext? retval = null;
    if (Error is not null)
    {
      retval = This with { Content = Error };
    }

    return retval;
  }
}
