/*
 * Returns a copy of the context with the exception as Content, or null when no exception is given.
 */
namespace UniversalMigrator.Extract.CenterBase.Agents;

internal static class DocumentFileContextExtensions
{
	public static DocumentFileContext? WithError(this DocumentFileContext This, Exception Error)
	{
		DocumentFileContext? result = null;
		if (Error != null)
		{
			result = This with { Content = Error };
		}
		return result;
	}
}
