/*
 * Holds the code that InvalidDisplayNumberException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidDisplayNumber_Code => @"P';V()TatMeiquChaipmaiTyaedbBeingkangTamtan";
}
