/*
 * Holds the error code string paired with the DuplicateDisplayNumber log text.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string DuplicateDisplayNumber_Code => @"P';V()TatmaiTyaedangBeingkangSathananDuanKanLaeTuankanPhttii";
}
