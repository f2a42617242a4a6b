/*
 * Holds the error code string for a missing relationship type reference.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingRelationshipType_Code => @"P';V()TatPhenpraphetkhxngkhwamsmphnthKesKhokGipNomKhokOnSkan";
}
