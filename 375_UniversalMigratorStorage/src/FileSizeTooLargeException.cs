/*
 * A FrameValueException whose only constructor uses the FileSizeTooLarge log text as its message,
 * with the matching code.
 */
namespace UniversalMigrator.Storage
{
	public class FileSizeTooLargeException : FrameValueException
	{
		public static string DefaultCode
		{
			get => FrameErrorCodes.FileSizeTooLarge_Code;
		}

		public static string DefaultLog
		{
			get => FrameErrorCodes.FileSizeTooLarge_Log;
		}

		public FileSizeTooLargeException()
			: base(DefaultLog, DefaultCode)
		{
			return;
		}
	}
}
