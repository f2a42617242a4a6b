/*
 * Holds the error code string for the MissingUser condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingUser_Code => @"Pvticonthaudswnin<KesKhokGipNomKhokOnSkan>Yiut<";
}
