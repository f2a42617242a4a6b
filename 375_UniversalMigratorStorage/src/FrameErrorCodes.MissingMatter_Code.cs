/*
 * Holds the error code string for the MissingMatter condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingMatter_Code => @"P';V()TatPhenersng<KessyiKesKhokGipNomKhokOnSkan";
}
