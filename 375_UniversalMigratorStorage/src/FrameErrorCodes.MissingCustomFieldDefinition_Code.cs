/*
 * Holds the error code string for a missing custom field definition.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingCustomFieldDefinition_Code => @"P';V()TatNiyamkhxnCXKesKhokGipNomKhokOnSkan";
}
