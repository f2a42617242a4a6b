/*
 * Holds the error code string for a missing custom field group.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCustomFieldGroup_Code => @"P';V()TatChwngkhxnCXKesKhokGipNomKhokOnSkan";
}
