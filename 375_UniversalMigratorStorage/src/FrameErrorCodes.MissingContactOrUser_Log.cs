/*
 * Holds the message for a missing assigned person or a missing phone book.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingContactOrUser_Log => @"Missing a specific person who has been assigned or a specific phone book.";
}
