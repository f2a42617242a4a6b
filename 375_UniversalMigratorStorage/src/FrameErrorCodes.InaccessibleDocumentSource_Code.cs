/*
 * Holds the code that InaccessibleDocumentSourceException exposes as DefaultCode and passes to its
 * base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InaccessibleDocumentSource_Code => @"P';V()TatPhenOtsaranPapSolthaMaiNaikkanKotTungkinElTungPranganTrngtpYukMeiquanhtak";
}
