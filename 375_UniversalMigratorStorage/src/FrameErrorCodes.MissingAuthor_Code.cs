/*
 * Holds MissingAuthorException's default code; its text is identical to MissingEditor_Code's text.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingAuthor_Code => @"P';V()TatPhenDailKanKesKhokPrahbaksit>bot<DailGnakPibtKhokJaneKesSapKhokGipNomKhokOnSkan";
}
