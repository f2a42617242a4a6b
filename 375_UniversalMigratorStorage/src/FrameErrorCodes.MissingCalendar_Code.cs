/*
 * Holds the error code string for the MissingCalendar condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCalendar_Code => @"P';V()TatPhenpatitindinKesKhokGipNomKhokOnSkan";
}
