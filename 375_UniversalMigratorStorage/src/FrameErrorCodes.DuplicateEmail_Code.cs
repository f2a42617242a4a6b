/*
 * Holds the error code string for the DuplicateEmail condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string DuplicateEmail_Code => @"P';V()TatMeiqMelSathananDuanKanLaeTuankanPhttii";
}
