/*
 * Turns legacy document file rows into migration packets. For each file it can emit a file packet
 * and a latest-version packet, and each one is switched on or off separately. Subclasses choose
 * the parent record and the legacy doc folder, and may override the folder path and file name. The
 * three-parameter variant looks up the folder path in a folder cache, using the file's parent
 * folder id. Both packets carry the same id, which ties the version to its file.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal abstract partial class DocumentFileAgent<TFile> : Agent<TFile, Include_Any>
    where TFile : DocumentFile
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    public required Include_DocumentContent_RootPath RootPath { protected get; init; }

    protected abstract (string Type, string Id) GetParent(TFile Input);

    protected abstract string GetDocFolder();

    protected virtual string GetId(TFile Input)
    {
        // The id joins the legacy doc folder with the row id, so files from different doc folders
        // can share a numeric id without clashing.
        return Frame.AggregateId([GetDocFolder(), $"{Input.Id}"]);
    }

    protected virtual string GetFolderPath(TFile Input)
    {
        return FolderNames.EmptyFolderName;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TFile Input, QueryExtractorInputContext InputContext)
    {
        // A file with no storage location is skipped entirely, including its file packet, not just
        // its content.
        if (false == Input.FileStorageLocationId.HasValue) yield break;

        var Id = GetId(Input);

        if (Include_DocumentFile.IsEnabled())
        {
            // Overridable; the profile picture agent returns fixed values here instead of the
            // stored name.
            var (Name, Extension) = GetFileName(Input);

            var (Type, ParentId) = GetParent(Input);
            // Defaults to the empty folder name unless a subclass or the folder-cache variant
            // supplies a path.
            var FolderPath = GetFolderPath(Input);

            var Result = new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = Id,
                    Folder =
                    {
                        RelativePath = FolderPath,
                    },
                    File =
                    {
                        Name = Name,
                        Extension = Extension,
                    },
                    Parent = PolymorphicIds.From(Type, ParentId),
                    Created =
                    {
                        At = Input.Created_At
                    }
                }
            }.Create();

            yield return Result;
        }

        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // The content path uses the same two parts as the id (doc folder, then row id), placed
            // under the content root.
            var FilePath = RootPath.JoinPath([GetDocFolder(), $"{Input.Id}"]);

            // DocumentFile.Id reuses Id, so this version points at the file packet emitted above
            // even when that packet is switched off.
            var Result = new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = Id,
                    Content =
                    {
                        FromPath = FilePath,
                    },
                    DocumentFile =
                    {
                        Id = Id,
                    },
                    Created =
                    {
                        At = Input.Created_At
                    }
                },
            }.Create();

            yield return Result;
        }
    }
}

/// <summary>
/// Used for files kept in legacy folders: the folder path comes from the folder cache instead of a
/// fixed name.
/// </summary>
internal abstract class DocumentFileAgent<TFile, TFolder, TFolderCache> : DocumentFileAgent<TFile>
    where TFile : DocumentFile
    where TFolder : DocumentFolder
    where TFolderCache : Cache<TFolder>
{
    public required TFolderCache FolderCache { protected get; init; }

    protected override string GetFolderPath(TFile Input)
    {
        // Looks up the file's ParentFolderId in the injected cache to build the relative folder
        // path.
        return GetFolderName<TFolder, TFolderCache>(Input.ParentFolderId, FolderCache);
    }
}
