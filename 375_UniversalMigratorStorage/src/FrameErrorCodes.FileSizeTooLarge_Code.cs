/*
 * Holds the error code string for the FileSizeTooLarge condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string FileSizeTooLarge_Code => @"ErkhsarRkkmStErmeiquPsSdan";
}
