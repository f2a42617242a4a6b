/*
 * Holds the message that MissingDocumentSourceException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentSource_Log => @"Missing required document source.";
}
