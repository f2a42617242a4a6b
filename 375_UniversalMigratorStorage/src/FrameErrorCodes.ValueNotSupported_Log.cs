/*
 * Holds the log text paired with the ValueNotSupported error code.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ValueNotSupported_Log => @"value does not stop";
}
