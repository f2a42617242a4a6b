/*
 * Holds the error code string for a missing calendar entry category.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCalendarEntryCategory_Code => @"P';V()TatPhenpraphetradbkhxngndkarnKesKhokGipNomKhokOnSkan";
}
