/*
 * Holds the error code string for the ItemAlreadyExists condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string ItemAlreadyExists_Code => @"ChierngmatraKanmiYu";
}
