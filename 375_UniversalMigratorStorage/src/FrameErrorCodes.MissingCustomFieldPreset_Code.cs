/*
 * Holds the error code string for a missing custom field preset.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCustomFieldPreset_Code => @"P';V()TatPhenCXonPrbkrtlHpSnanKesKhokGipNomKhokOnSkan";
}
