/*
 * Parameterless exception whose message and code come from the BotClickerRequired log and code
 * entries.
 */
namespace UniversalMigrator.Storage
{
	public class BotClickerRequiredException : FrameException
	{
		public static string DefaultCode
		{
			get => FrameErrorCodes.BotClickerRequired_Code;
		}

		public static string DefaultLog
		{
			get => FrameErrorCodes.BotClickerRequired_Log;
		}

		public BotClickerRequiredException()
			: base(DefaultLog, DefaultCode)
		{
			return;
		}
	}
}
