/*
 * Exception that pairs a caller-supplied message with the fixed ItemAlreadyExists code, exposing
 * the matching log text as DefaultLog.
 */
namespace UniversalMigrator.Storage
{
	public class AlreadyExistsException : FrameException
	{
		public static string DefaultCode
		{
			get => FrameErrorCodes.ItemAlreadyExists_Code;
		}

		public static string DefaultLog
		{
			get => FrameErrorCodes.ItemAlreadyExists_Log;
		}

		public AlreadyExistsException(string Message)
			: base(Message, DefaultCode)
		{
			return;
		}
	}
}
