/*
 * Holds the error code string for the BotClickerRequired condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string BotClickerRequired_Code => @"TxngdaHinSlk";
}
