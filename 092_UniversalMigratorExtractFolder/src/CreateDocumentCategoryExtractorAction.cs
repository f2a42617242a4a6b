namespace UniversalMigrator.Extract.Folder;

/// <summary>
/// Represents an extractor action that creates a document category from the category fields of
/// the location.
/// </summary>
public record CreateDocumentCategoryExtractorAction : CreateEntityExtractorAction
{
    /// <summary>
    /// Creates a sequence of frames.
    /// </summary>
    /// <param name="Context">The extractor action context.</param>
    /// <returns>The sequence of frames.</returns>
    protected override IEnumerable<Frame> CreateEntities(ExtractorActionContext Context)
    {
        var DocumentCategory = new Frame<DocumentCategoryPacket>
        {
            Original =
            {
                Id = Context.Context.GetDocumentCategoryId(Context.Context.FullPath),
                ReferenceCode = Context.Context.GetField(StringFieldName.DocumentCategory_Code),
                Subject = Context.Context.GetField(StringFieldName.DocumentCategory_Name),
                Created =
                {
                    At = Context.Context.GetCreatedAt(DateFieldName.DocumentCategory_CreatedAt),
                    By = PolymorphicIds.FromUser(Context.Context.GetUserId()),
                },
                Updated =
                {
                    At = Context.Context.GetUpdatedAt(DateFieldName.DocumentCategory_UpdatedAt)
                },
            },
            Source =
            {
                Content = GetSourceContent(Context),
                View_Url = Context.Context.FullPath
            }
        };

        yield return DocumentCategory.Create();
    }
}
