/*
 * Holds the message that MissingDocumentContentException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingDocumentContent_Log => @"Missing document content to use.";
}
