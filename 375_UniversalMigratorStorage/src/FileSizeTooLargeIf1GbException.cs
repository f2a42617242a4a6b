/*
 * Carries no extra state; message and code come from FileSizeTooLargeException.
 */
namespace UniversalMigrator.Storage
{
	public class FileSizeTooLargeIf1GbException : FileSizeTooLargeException
	{
		public FileSizeTooLargeIf1GbException()
			: base()
		{
			return;
		}
	}
}
