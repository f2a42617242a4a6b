using System.Text.Json;

namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a packet type.
/// </summary>
public record CreateDocumentFileExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        // Both ids are read up front so the document can hang under whichever parent is valid
        // first, matter before contact.
        var MatterId = Context.Context.GetMatterId();
        var ContactId = Context.Context.GetContactId();
        // FirstValidOrBlank keeps the first valid pair, so a document with both a matter and a
        // contact is filed under the matter only.
        var (MatterParentTypeId, ContactParentTypeId) = PolymorphicIds.FirstValidOrBlank([
            (MatterId, MigrationDbContextTables.MatterPacket),
            (ContactId, MigrationDbContextTables.ContactPacket)
		]);

        var SubjectField = Context.Context.GetField(StringFieldName.Document_Name);
        // A set of the dot-separated pieces of the name, duplicates removed; the two-piece test
        // below counts distinct pieces.
        var SubjectPathParts = SubjectField.Split('.').ToHashSet();
        var DigitalSignatureFileExtensions = "app,asc,base64,cer,cert,der,dll,exe,gpg,key,md5,pem,pfx,pub,sig,txt".Split(',').ToHashSet();

        var FileName = Context.Context.GetField(StringFieldName.Path_Name);

		// Unlike the set above, this split drops empty pieces and trims each one, so "report .
		// PDF" still yields "PDF" for the signature check.
		var SubjectFieldParts = SubjectField.Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		var FileSignatureFound = SubjectFieldParts.Any(x => MimeSignatures.All.Contains(x, StringComparer.OrdinalIgnoreCase));
        // The name counts as already complete only when a known MIME extension is present, the
        // path appears in the name, and it is not a two-piece name whose extension is in the
        // signature list.
        var FileNameFound = FileSignatureFound &&
                            SubjectField.Contains(FileName) &&
                            !(SubjectPathParts.Count == 2 &&
							  SubjectPathParts.Any(x => DigitalSignatureFileExtensions.Contains(x)));

		// Pieces of the name left after removing the path and file name; with fewer than two left,
		// the whole name is split again instead.
		var FileExtensionParts = SubjectPathParts.Except([FileName, Path.GetFileNameWithoutExtension(FileName)]).ToArray();
        var FileNameParts = FileNameFound ? [FileName] : FileExtensionParts.Length < 2 ? SubjectField.Split('.') : FileExtensionParts;
        // With the complete name found, or a name without a dot, no extension is split off;
        // otherwise the text after the last dot is used.
        var FileExtension = FileNameFound || FileNameParts.Length < 2 ? "" : SubjectField[(SubjectField.LastIndexOf('.') + 1)..];

        // The extension doubles as the MIME type only when it is in the known list,
        // case-insensitively; otherwise it stays null.
        var MimeType = MimeSignatures.All.Contains(FileExtension, StringComparer.OrdinalIgnoreCase) ? FileExtension : null;
        var Folder = PolymorphicIds.From(MatterParentTypeId, ContactParentTypeId);
        var Document = new Frame<DocumentFilePacket>
        {
            Original =
            {
                Id = Context.Context.GetDocumentId(),
                ReferenceCode = Context.Context.GetField(StringFieldName.Document_Code),
                // The packet keeps the owner in Parent and the folder path in Folder; it has no
                // member for the MIME type.
                Parent = Folder,
                Folder = { RelativePath = FolderNames.JoinFolderName(Context.Context.RelativePath) },
                File =
                {
                    // The store keeps the name and the extension apart (FileNameMember), so a
                    // split-off extension is no longer the name's last piece.
                    Name = (FileExtension.Length > 0 && FileNameParts[^1] == FileExtension ? FileNameParts[..^1] : FileNameParts).Join('.'),
                    Extension = FileExtension,
                },
                DocumentCategory = { Id = Context.Context.GetDocumentCategoryId() },
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.Document_CreatedAt),
                    By = PolymorphicIds.FromUser(Context.Context.GetUserId()),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.Document_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        yield return Document.Create();
    }

    /// <inheritdoc />
    public override string ToString()
    {
        var Builder = new StringBuilder();
        Builder.Append(nameof(CreateDocumentFileExtractorAction));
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
    public virtual bool Equals(CreateDocumentFileExtractorAction? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
}
