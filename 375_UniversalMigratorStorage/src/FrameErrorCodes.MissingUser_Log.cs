/*
 * Holds the log text for a missing assigned person, with inline markup tags.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingUser_Log => @"Missing specific person who has been assigned.<br>Disable</br>";
}
