/*
 * Holds the error code string for the MissingRole condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingRole_Code => @"P';V()TatPhenbthbathKesKhokGipNomKhokOnSkan";
}
