/*
 * Holds the error code string for a rejected system-generated file extension.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string SystemGeneratedExtensionNotAllowed_Code => @"TengurnyonPengitpat<RrayntBragApjut>YodmurSupApitonSyar";
}
