/*
 * Holds the error code string for a missing expense activity.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingExpenseActivity_Code => @"P';V()TatPhenkickamkarsaitkaikhlhKtnalkhaRachmayKesKhokGipNomKhokOnSkan";
}
