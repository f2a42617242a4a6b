/*
 * Turns each external document into output frames, one set per folder that the document is linked
 * to. The folder ids found for the document go through the folder, matter and archive caches to
 * produce paths, which are then logged. For each path it can yield a document file frame and a
 * document file version frame, each under its own option. Both frames share one aggregate id, so
 * the version points back to the file built for the same folder.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dorbevio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dorbevio.Agents;



/// <summary>
/// Caches and option switches are supplied at init and only read here.
/// </summary>
internal class DocumentFileAgent2_ExternalDocuments : Agent<ExternalDocument, Include_Any>
{
    public required Include_DocumentFile         Include_DocumentFile         { protected get; init; }
    public required Include_DocumentFileVersion  Include_DocumentFileVersion  { protected get; init; }
    public required Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath { protected get; init; }

    public required DocumentFileAgentOptions    CustomOptions                { protected get; init; }

    public required DocumentFolderCache DocumentFolderCache { protected get; init; }

    public required MatterCache_ByFolderId MattersByFolderId { protected get; init; }

    public required ArchiveCache_ByFolderId ArchiveCache { protected get; init; }

    public required ExternalDocumentInDocumentFolder_ByExternalDocumentId ExternalDocumentFolders { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync( ExternalDocument         Input
                                                                      , QueryExtractorInputContext InputContext
                                                                      )
    {
        if (Include_DiagnosticContent_CachePath.IsEnabled())
        {
            AgentLogger.Information("DocumentFileAgent: Start ExternalDocument: {@Id} - {@FileName}", Input.Id, Input.FileName);
        }

        #region Get Paths
        // Only the folder ids linked to this document are passed in; the parent paths that come
        // back are used only in the logging call below.
        GetPaths(ExternalDocumentFolders.ByIds[Input.Id].Select(                       x => x.FolderId).ToList()
                , DocumentFolderCache
                , MattersByFolderId
                , ArchiveCache
                , CustomOptions
                , out DorbevioPath[] Paths
                , out DorbevioPath[] ParentPaths);

        GetPaths_Log(AgentLogger, Include_DiagnosticContent_CachePath, Paths, ParentPaths);
        #endregion Get Paths

        foreach (DorbevioPath Path in Paths)
        {
            // The id joins the database key, the document id and the folder id, so one document
            // filed in two folders gives two distinct ids, e.g. document 7 in folders 3 and 5.
            string ParentId = Frame.AggregateId(Factory.DatabaseKey, $"{Input.Id}", $"{Path.FolderId}");

            string FolderName = GetFolderName(Path.RelativePath);

            (string ParentProgenitor, string ParentSegment) = GetFolderParent(Path.Matter);

            // Both timestamps come from the document, not the folder, so every path gets the same
            // values.
            DateTimeOffset CreatedAt = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
            DateTimeOffset UpdatedAt = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);

            // The file frame carries the folder name, the file name and extension, and the parent
            // built from the path's matter.
            if (FlagOptions.IsEnabled(Include_DocumentFile))
            {
                // CreateDocumentFileFrame
                string FileName      = Input.FileName;
                string FileExtension = Input.FileExtension;

                Frame <DocumentFilePacket> Item = new()
                {
                    Original =
                    {
                        Id     = ParentId,
                        Folder = { RelativePath = FolderName },
                        File =
                        {
                            Name      = FileName,
                            Extension = FileExtension,
                        },
                        Parent = PolymorphicIds.From(ParentProgenitor, ParentSegment),

                        Created = { At = CreatedAt },
                        Updated = { At = UpdatedAt },
                    }
                };

                yield return Item.Create();
            }

            // This check is separate from the file frame's check, so a version can be emitted
            // without a file frame.
            if (Include_DocumentFileVersion.IsEnabled())
            {
                // CreateDocumentFileVersionFrame
                Frame<DocumentFileVersionPacket> Item = new();

                Item.Original.Id                       = ParentId;

                // FromPath
                Item.Original.Content.FromPath         = Input.FullPath;

                // Setting the file reference to ParentId ties this version to the file frame
                // yielded for the same path.
                Item.Original.DocumentFile.Id          = ParentId;

                Item.Original.Created.At               = CreatedAt;
                Item.Original.Updated.At               = UpdatedAt;
                
                yield return Item.Create();
            }
        }
    }
}
