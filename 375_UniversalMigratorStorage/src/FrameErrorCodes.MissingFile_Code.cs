/*
 * Holds the error code string for the MissingFile condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFile_Code => @"P';V()TatPhensrsarKesKhokGipNomKhokOnSkan";
}
