/*
 * Holds the English log text for the BotClickerRequired condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string BotClickerRequired_Log => @"Click Captcha";
}
