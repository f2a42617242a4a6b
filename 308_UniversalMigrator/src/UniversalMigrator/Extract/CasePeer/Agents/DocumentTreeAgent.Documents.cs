using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
///     The rows of the documents met in the tree: the file with its note and tags, and a version with
///     its content for the file itself and for each of its earlier versions.
/// </summary>
internal partial class DocumentTreeAgent
{
    /// <summary>
    ///     Emits the document file under its matter, in the folders above it, then its current content as a version.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertItemAsync(CaseDocumentFileJson Input,
        DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var Id = GetCaseDocumentFileId(Input.Id);
        var (Name, Extension) = GetFileName(Input.Attributes?.DocName, Input.Attributes?.File_Type);

        if (Include_DocumentFile.IsEnabled())
        {
            Frame<DocumentFilePacket> Item = new();
            Item.Original.Id = Id;
            Item.Original.File.Name = Name;
            Item.Original.File.Extension = Extension;
            Item.Original.Folder.RelativePath = GetFolderRelativePath(Context.FolderPath);
            Item.Original.Parent = PolymorphicIds.From(GetCaseId(Input.Relationships?.Case?.Data?.Id),
                MigrationDbContextTables.MatterPacket);
            Item.Original.Created.By = PolymorphicIds.FromUser(GetCaseWorkerId(Input.Relationships?.Uploader?.Data?.Id));
            Item.Source.Content = Serialize(Input);
            Item.Source.View_Url = GetViewUrl(Input);
            yield return Item.WithMeta(Input).Create();
        }

        if (Include_DocumentFileNote.IsEnabled())
        {
            // The description is the file's one note, under the file's id.
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = Id,
                    Description = TextMember.FromText(Input.Attributes?.Description),
                    Parent = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFilePacket),
                },
            }.WithMeta(Input).CreateIfValid();
        }

        if (Include_TagRelatedDocumentFile.IsEnabled())
        {
            // Each document category of the file is a tag on it (the categories are extracted as tags).
            foreach (var Category in Input.Relationships?.Categories?.Data ?? [])
            {
                var TagId = GetDocumentCategoryId(Category.Id);
                yield return new Frame<TagRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, TagId),
                        Tag = { Id = TagId },
                        RelatedTo = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFilePacket),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_DocumentFileVersion.Includes_Current())
        {
            var Items = ConvertVersionAsync(Id, Input.Id, Name, Extension, Context, Input.Attributes?.Modified,
                Input.Relationships?.Uploader?.Data?.Id, Input,
                () => Context.ApiClient.CaseDocumentFileBlob.DownloadAsync(Input, InputContext.Token));
            await foreach (var Item in Items.DefaultAwait())
            {
                yield return Item;
            }
        }
    }

    /// <summary>
    ///     Emits one earlier version of a document file with its content.
    /// </summary>
    protected IAsyncEnumerable<object> ConvertItemAsync(CaseDocumentFileVersionJson Input,
        DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var DocumentId = GetCaseDocumentFileId(Input.Relationships?.Case_Document?.Data?.Id);
        var (Name, Extension) = GetFileName(Input.Attributes?.Doc_Name, Input.Attributes?.File_Type);

        return ConvertVersionAsync(DocumentId, Input.Id, Name, Extension, Context, Input.Attributes?.Modified,
            Input.Relationships?.Uploaded_By?.Data?.Id, Input,
            () => Context.ApiClient.CaseDocumentFileVersionBlob.DownloadAsync(Input, InputContext.Token));
    }

    /// <summary>
    ///     The version of a file at the context's display order (the file's own content comes after its earlier
    ///     versions), its content downloaded into the cache when content is wanted; a failed download is emitted as
    ///     an error of the version, which is still emitted.
    /// </summary>
    private async IAsyncEnumerable<object> ConvertVersionAsync<TKey, TAttributes>(string DocumentId, string SourceId,
        string Name, string Extension, DocumentTreeContext Context, DateTimeOffset? Updated_At, string? UploaderId,
        JsonBase<TKey, TAttributes> Input, Func<Task<TemporaryFile?>> DownloadAsync)
        where TAttributes : class
    {
        var Id = Frame.AggregateId(DocumentId, $"{Context.Version_DisplayOrder}");
        var Content_Path = string.Empty;

        if (Include_DocumentContent.IsEnabled())
        {
            var FullPath = Include_DocumentContent.JoinPath(
                [.. DocumentContentPacket.FolderizeId(SourceId), $"{Id}.{Extension}".TrimEnd('.')]);
            DocumentFileComparer Comparer = new()
            {
                FullPath = FullPath,
                Updated_At = Updated_At,
            };

            var Error = await Comparer.AcquireAsync(DownloadAsync).DefaultAwait();
            if (Error is null)
            {
                Content_Path = FullPath;
            }
            else
            {
                foreach (var Item in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return Item;
                }
            }
        }

        Frame<DocumentFileVersionPacket> Version = new();
        Version.Original.Id = Id;
        Version.Original.DisplayOrder = Context.Version_DisplayOrder;
        Version.Original.DocumentFile.Id = DocumentId;
        Version.Original.File.Name = Name;
        Version.Original.File.Extension = Extension;
        Version.Original.Content.FromPath = Content_Path;
        Version.Original.Created.By = PolymorphicIds.FromUser(GetCaseWorkerId(UploaderId));
        Version.Source.Content = Serialize(Input);
        yield return Version.WithMeta(Input).Create();
    }

    /// <summary>
    ///     The name without its extension, and the extension (without its dot) from the name, or else the file type.
    /// </summary>
    private static (string Name, string Extension) GetFileName(string? FileName, string? FileType)
    {
        var Extension = Path.GetExtension(FileName.EmptyIfNull()).TrimStart('.');
        if (Extension.IsBlank())
        {
            Extension = FileType.EmptyIfNull().TrimStart('.');
        }

        return (Path.GetFileNameWithoutExtension(FileName.EmptyIfNull()), Extension);
    }
}
