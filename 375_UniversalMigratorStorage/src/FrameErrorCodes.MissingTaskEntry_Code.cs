/*
 * Holds the error code string for the MissingTaskEntry condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingTaskEntry_Code => @"P';V()TatPhenraychiyditxxtkasKesKhokGipNomKhokOnSkan";
}
