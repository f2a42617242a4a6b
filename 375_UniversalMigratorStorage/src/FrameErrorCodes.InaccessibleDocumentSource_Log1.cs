/*
 * Holds a single double-quote character, the first line of the inaccessible-source message.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InaccessibleDocumentSource_Log1 => @"""";
}
