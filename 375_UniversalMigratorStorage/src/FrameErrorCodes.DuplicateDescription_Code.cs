/*
 * Holds the error code string for the DuplicateDescription condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string DuplicateDescription_Code => @"P';V()TatmaiPhtatPhtrangKanerawKanLaeTuankanPhttii";
}
