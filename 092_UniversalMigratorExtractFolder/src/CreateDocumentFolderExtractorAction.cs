/*
 * Turns one extracted folder entry into a single DocumentFolderPacket frame. CreateEntities reads
 * ids, a code field and dates from the wrapped context and builds the frame. The base record's
 * Invoke runs the iterator, drops null frames and stores the rest as an immutable array. The owner
 * is picked from a matter candidate and a contact candidate, and the chosen pair becomes Parent
 * through PolymorphicIds.From.
 */
using System.Text.Json;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a packet type.
/// </summary>
public record CreateDocumentFolderExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        // Both ids are read before the choice. The list puts the matter candidate ahead of the
        // contact one, and the tuple result keeps one slot for each packet table.
        var MatterId = Context.Context.GetMatterId();
        var ContactId = Context.Context.GetContactId();
        var (MatterParentTypeId, ContactParentTypeId) = PolymorphicIds.FirstValidOrBlank([
            (MatterId, MigrationDbContextTables.MatterPacket),
            (ContactId, MigrationDbContextTables.ContactPacket)
		]);

        // The folder's own id is looked up by its full path, while RelativePath goes through
        // FolderNames.JoinFolderName. Source keeps the serialized context and uses the full path
        // as View_Url.
        var Folder = new Frame<DocumentFolderPacket>
        {
            Original =
            {
                Id = Context.Context.GetFolderId(Context.Context.FullPath),
                ReferenceCode = Context.Context.GetField(StringFieldName.Folder_Code),
                Folder = { RelativePath = FolderNames.JoinFolderName(Context.Context.RelativePath) },
                Parent = PolymorphicIds.From(MatterParentTypeId, ContactParentTypeId),
                DocumentCategory = { Id = Context.Context.GetDocumentCategoryId() },
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.Folder_CreatedAt),
                    By = PolymorphicIds.FromUser(Context.Context.GetUserId()),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.Folder_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        // One frame is yielded for each call. Invoke then removes any null result before
        // collecting it.
        yield return Folder.Create();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Produces text such as "CreateDocumentFolderExtractorAction { ... }". The extra space is
        // appended only when PrintMembers, which defers to the base record, reports that it wrote
        // members.
        var Builder = new StringBuilder();
        Builder.Append(nameof(CreateDocumentFolderExtractorAction));
        Builder.Append(" {");
        if (PrintMembers(Builder)) { Builder.Append(" "); }
        Builder.Append('}');
        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

    /// <inheritdoc />
    public override int GetHashCode() => base.GetHashCode();

    /// <inheritdoc />
    public virtual bool Equals(CreateDocumentFolderExtractorAction? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
}
