/*
 * Holds the error code string for a missing practice area reference.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingPracticeArea_Code => @"P';V()TatPhenSeiteksangKasetkamChartKesKhokPrahbaksit>bot<DailGnakPibtKhokJaneKesSapKhokGipNomKhokOnSkan";
}
