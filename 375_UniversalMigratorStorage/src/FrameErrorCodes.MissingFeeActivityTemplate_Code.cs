/*
 * Holds the error code string for a missing fee activity template.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingFeeActivityTemplate_Code => @"PvtiPhenaephtkartkickamkar<KesKhokGipNomKhokOnSkan";
}
