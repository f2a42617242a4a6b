/*
 * Holds the error code string for a missing time activity template.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingTimeActivityTemplate_Code => @"PvtiPhenaephtkartnearkicsepraaychwngeway÷nardaneinkan>ngan<KesKhokGipNomKhokOnSkan";
}
