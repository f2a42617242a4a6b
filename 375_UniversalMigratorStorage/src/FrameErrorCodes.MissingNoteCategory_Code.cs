/*
 * Holds the error code string for a missing note category reference.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingNoteCategory_Code => @"P';V()TatPhenpraphetbnthukkhwPrasngKesKhokGipNomKhokOnSkan";
}
