/*
 * Holds the log text reporting an invalid field value.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidCustomFieldValue_Log => @"Invalid field value.";
}
