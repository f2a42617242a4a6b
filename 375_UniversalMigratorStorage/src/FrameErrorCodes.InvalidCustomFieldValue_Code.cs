/*
 * Holds the error code string for an invalid custom field value.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidCustomFieldValue_Code => @"P';V()TatKha";
}
