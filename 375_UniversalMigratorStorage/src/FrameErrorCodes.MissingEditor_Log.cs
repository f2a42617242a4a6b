/*
 * Holds the message that MissingEditorException always passes to its base.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Storage;

public static partial class FrameErrorCodes
{
    public static string MissingEditor_Log => @"Missing required editor.";
}
