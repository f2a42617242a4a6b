/*
 * Holds the error code string for the MissingExtension condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingExtension_Code => @"P';V()TatPhenphsmalaySrikulKesKhokGipNomKhokOnSkan";
}
