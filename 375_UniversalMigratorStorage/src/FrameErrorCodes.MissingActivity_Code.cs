/*
 * Holds the default code that MissingActivityException passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingActivity_Code => @"P';V()TatPhenkickamkarKesKhokGipNomKhokOnSkan";
}
