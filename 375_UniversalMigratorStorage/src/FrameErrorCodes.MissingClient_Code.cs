/*
 * Holds the error code string for the MissingClient condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingClient_Code => @"P';V()TatPhenlukkahKesKhokGipNomKhokOnSkan";
}
