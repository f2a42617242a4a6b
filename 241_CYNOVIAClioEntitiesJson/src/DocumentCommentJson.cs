/*
 * Comment record holding a message and id references to its creator and document version, and
 * exposing those ids through the explicit interface members below.
 */
using static System.Data.IdRecordType;

namespace CYNOVIA.Clio.Entities.Json;

public record DocumentCommentJson :
    JsonBase<long, DocumentCommentJson>,
    IDocumentComment
{
    public required String Message { get; init; }

    public required IdReferenceJson<long, UserJson> Creator { get; init; }

    public required IdReferenceJson<long, DocumentVersionJson> Document_Version { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Message);

    /// <summary>
    /// Yields the id only when the reference is an IdRecord&lt;Int64&gt;; a null or other reference
    /// gives null.
    /// </summary>
    Int64? IDocument_Version_Id.Document_Version_Id
        => this.Document_Version is IdRecord<Int64> __Document_Version
        ? __Document_Version.Id : default;

    Int64? ICreator_Id.Creator_Id
        => this.Creator is IdRecord<Int64> __Creator
        ? __Creator.Id : default;
}
