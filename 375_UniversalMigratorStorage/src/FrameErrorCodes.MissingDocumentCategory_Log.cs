/*
 * Holds the log text reporting a missing required document category.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentCategory_Log => @"Missing required document category.";
}
