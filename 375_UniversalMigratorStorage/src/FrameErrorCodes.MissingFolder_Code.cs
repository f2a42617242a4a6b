/*
 * Holds the error code string for the MissingFolder condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFolder_Code => @"P';V()TatPhenaefolKesKhokGipNomKhokOnSkan";
}
