/*
 * Holds the error code string for a missing matter stage reference.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingMatterStage_Code => @"P';V()TatEphenckarthanifanKhdikannifanKesKhokGipNomKhokOnSkan";
}
