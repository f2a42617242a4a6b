/*
 * Holds the code that MissingParentException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingParent_Code => @"P';V()TatPhenBidmy'KesKhokGipNomKhokOnSkan";
}
