using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

internal partial class DocumentTreeAgent
{
    /// <summary>
    /// A folder becomes a folder record at its path; a file, and a shortcut, which is handled like a
    /// file, becomes a document record in the folder it was found in, and a shortcut also becomes a
    /// shortcut record pointing at its target.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertItemAsync(DriveEntryJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var Id = AgentHelpers.GetDriveEntryId(Input.Id);

        if (Input.IsFolder())
        {
            // A folder's path already ends with its own name; the root of a drive has an empty
            // path and gives no record.
            if (Include_DocumentFolder.IsEnabled() && !Context.FolderPath.IsDefaultOrEmpty)
            {
                yield return new Frame<DocumentFolderPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Folder = { RelativePath = FolderNames.JoinFolderName(Context.FolderPath) },
                    },
                    Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
                }.WithMeta(Input).Create();
            }
        }
        else if (Input.IsFile() || Input.IsShortcut())
        {
            // An export rule's extension replaces the entry's own, so the record names the format
            // that the download converts to.
            var Name = Input.Name ?? string.Empty;
            if (Input.FileExtension is { } OwnExtension && OwnExtension.IsNotBlank() && Name.EndsWith($".{OwnExtension}", StringComparison.OrdinalIgnoreCase))
                Name = Name[..^(OwnExtension.Length + 1)];
            var Extension = Context.File_Override_Extension ?? Input.FileExtension ?? string.Empty;
            var RelativePath = FolderNames.JoinFolderName(Context.FolderPath);

            if (Include_DocumentFile.IsEnabled())
            {
                yield return new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Folder = { RelativePath = RelativePath },
                        File = { Name = Name, Extension = Extension },
                    },
                    Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
                }.WithMeta(Input).Create();
            }

            if (Input.IsShortcut() && Include_DocumentShortcut.IsEnabled() && Input.ShortcutDetails is { } Details)
            {
                var TargetType = DriveEntryJsonMimeTypes.IsFolder(Details.TargetMimeType)
                    ? MigrationDbContextTables.DocumentFolderPacket
                    : MigrationDbContextTables.DocumentFilePacket;

                yield return new Frame<DocumentShortcutPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Folder = { RelativePath = RelativePath },
                        File = { Name = Name, Extension = Extension },
                        Target = PolymorphicIds.From(AgentHelpers.GetDriveEntryId(Details.TargetId), TargetType),
                    },
                    Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
                }.WithMeta(Input).Create();
            }
        }
    }
}
