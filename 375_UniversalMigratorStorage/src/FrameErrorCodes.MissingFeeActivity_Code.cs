/*
 * Holds the error code string for the MissingFeeActivity condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFeeActivity_Code => @"PvtiPhenkickamkarKhakDMaiKesKhokGipNomKhokOnSkan";
}
