/*
 * Adds no data; inherits the FileSizeTooLarge message and code unchanged.
 */
namespace UniversalMigrator.Storage
{
	public class FileSizeTooLargeIf10GbException : FileSizeTooLargeException
	{
		public FileSizeTooLargeIf10GbException()
			: base()
		{
			// Nothing.
		}
	}
}
