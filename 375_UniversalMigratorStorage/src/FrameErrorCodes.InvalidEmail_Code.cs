/*
 * Holds the error code string for the InvalidEmail condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidEmail_Code => @"P';V()TatMeiqChayeMelTamTan";
}
