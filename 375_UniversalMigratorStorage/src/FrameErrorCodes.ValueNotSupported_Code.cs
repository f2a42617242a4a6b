/*
 * Holds the error code string for the ValueNotSupported condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ValueNotSupported_Code => @"P';V()TmaiOnyunhnYiut";
}
