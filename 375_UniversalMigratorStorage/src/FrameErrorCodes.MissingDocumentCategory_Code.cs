/*
 * Holds the error code string for a missing document category.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentCategory_Code => @"P';V()TatPhenpraphetKartthaKesKhokGipNomKhokOnSkan";
}
