/*
 * Holds the error code string for the MissingEmail condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingEmail_Code => @"P';V()TatPheneMelKesKhokGipNomKhokOnSkan";
}
