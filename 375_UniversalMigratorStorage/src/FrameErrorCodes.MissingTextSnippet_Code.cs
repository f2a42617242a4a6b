/*
 * Holds the error code string for the MissingTextSnippet condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingTextSnippet_Code => @"P';V()TatPhenaesrirslKesKhokGipNomKhokOnSkan";
}
