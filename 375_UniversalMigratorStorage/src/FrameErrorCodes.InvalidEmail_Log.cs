/*
 * Holds the log text reporting an invalid email address.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InvalidEmail_Log => @"Invalid email.";
}
