/*
 * Holds the error code string for the MissingDisplayNumber reference condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDisplayNumber_Code => @"P';V()TatPhenmaiTyaedangBeingkangKesKhokGipNomKhokOnSkan";
}
