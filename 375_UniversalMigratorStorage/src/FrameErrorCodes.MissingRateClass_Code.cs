/*
 * Holds the error code string for a missing rate class reference.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingRateClass_Code => @"P';V()TatPhenSeiteksangJantMeibptKesKhokPrahbaksit>bot<DailGnakPibtKhokJaneKesSapKhokGipNomKhokOnSkan";
}
