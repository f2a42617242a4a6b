/*
 * Adds nothing of its own; reuses the FileSizeTooLarge message and code.
 */
namespace UniversalMigrator.Storage
{
	public class FileSizeTooLargeIf5GbException : FileSizeTooLargeException
	{
		public FileSizeTooLargeIf5GbException()
			: base()
		{
			// Nothing.
		}
	}
}
