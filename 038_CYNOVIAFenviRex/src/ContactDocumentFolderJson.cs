/*
 * Contact document folder record whose debugger display override just passes the builder to the
 * base.
 */
namespace CYNOVIA.FenviRex;

public record ContactDocumentFolderJson
    : DocumentFolderJson<long, ContactDocumentFolderForeignKeysJson>
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}
