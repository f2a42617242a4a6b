/*
 * Holds the log text reporting a missing required document file.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentFile_Log => @"Missing required document file.";
}
