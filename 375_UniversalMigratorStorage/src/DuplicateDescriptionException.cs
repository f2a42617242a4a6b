/*
 * Exception that takes a caller-supplied message but always uses the DuplicateDescription code;
 * DefaultLog is exposed for callers.
 */
namespace UniversalMigrator.Storage
{
	public class DuplicateDescriptionException : FrameException
	{
		public static string DefaultCode
		{
			get => FrameErrorCodes.DuplicateDescription_Code;
		}

		public static string DefaultLog
		{
			get => FrameErrorCodes.DuplicateDescription_Log;
		}

		public DuplicateDescriptionException(string Message)
			: base(Message, DefaultCode)
		{
			return;
		}
	}
}
