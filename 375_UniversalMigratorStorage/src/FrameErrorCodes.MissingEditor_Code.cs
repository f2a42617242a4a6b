/*
 * Holds MissingEditorException's default code; its text is identical to MissingAuthor_Code's text.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingEditor_Code => @"P';V()TatPhenDailKanKesKhokPrahbaksit>bot<DailGnakPibtKhokJaneKesSapKhokGipNomKhokOnSkan";
}
