/*
 * Holds the error code string for the MissingCalendarEntry condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCalendarEntry_Code => @"P';V()TatPhenpraeckarthanwMunKesKhokGipNomKhokOnSkan";
}
