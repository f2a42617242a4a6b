/*
 * Holds the closing line: a double quote, then " is not accessible."
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string InaccessibleDocumentSource_Log2 => @""" is not accessible.";
}
