/*
 * Holds the error code string paired with the TemporaryExtensionNotAllowed log text.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string TemporaryExtensionNotAllowed_Code => @"TengurnyonPengitpatSangBhitduengApitonSyar";
}
