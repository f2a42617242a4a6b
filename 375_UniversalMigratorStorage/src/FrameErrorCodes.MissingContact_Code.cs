/*
 * Holds the error code string for the MissingContact condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingContact_Code => @"P';V()TatPhenphasyiketKhKesKhokGipNomKhokOnSkan";
}
