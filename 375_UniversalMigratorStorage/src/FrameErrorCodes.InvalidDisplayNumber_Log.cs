/*
 * Holds the stock display-number log text, exposed as InvalidDisplayNumberException.DefaultLog.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidDisplayNumber_Log => @"Invalid display number.";
}
