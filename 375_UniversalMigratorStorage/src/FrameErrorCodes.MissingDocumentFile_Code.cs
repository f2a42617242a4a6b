/*
 * Holds the error code string for a missing document file.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentFile_Code => @"P';V()TatPhenKduakarSriisarsraKesKhokGipNomKhokOnSkan";
}
