/*
 * Exception that pairs a caller-supplied message with the fixed DuplicateDisplayNumber code,
 * exposing the matching log text as DefaultLog.
 */
namespace UniversalMigrator.Storage
{
	public class DuplicateDisplayNumberException : FrameException
	{
		public static string DefaultCode
		{
			get => FrameErrorCodes.DuplicateDisplayNumber_Code;
		}

		public static string DefaultLog
		{
			get => FrameErrorCodes.DuplicateDisplayNumber_Log;
		}

		public DuplicateDisplayNumberException(string Message)
			: base(Message, DefaultCode)
		{
			return;
		}
	}
}
