/*
 * Holds the log text that rejects the two named system-generated files, '.DS_Store' and
 * 'Thumbs.db'.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string SystemGeneratedExtensionNotAllowed_Log => @"Files cannot use the system generated extensions '.DS_Store' or 'Thumbs.db'.";
}
