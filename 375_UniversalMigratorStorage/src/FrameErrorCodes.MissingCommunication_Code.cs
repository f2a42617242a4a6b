/*
 * Holds the error code string for the MissingCommunication reference condition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCommunication_Code => @"P';V()TatPhenkancisankharkaichduayKesKhokGipNomKhokOnSkan";
}
