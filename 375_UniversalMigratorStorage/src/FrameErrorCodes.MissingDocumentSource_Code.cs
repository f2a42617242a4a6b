/*
 * Holds the code that MissingDocumentSourceException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentSource_Code => @"P';V()TatPhenOtsaranPapSolthaMeiqBlongTgangKesSapKhokGipNomKhokOnSkan";
}
