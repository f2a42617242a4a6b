/*
 * Holds the error code string for a rejected executable file extension.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ExecutableExtensionNotAllowed_Code => @"TengurnyonPengitpatBuanSupApitonSyar";
}
