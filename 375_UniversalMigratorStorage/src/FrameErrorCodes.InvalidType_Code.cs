/*
 * Holds the error code string for the InvalidType condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidType_Code => @"P';V()TatMeiqChaiChnidTamtan";
}
