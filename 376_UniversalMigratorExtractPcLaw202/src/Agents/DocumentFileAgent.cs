/*
 * Converts each legacy document into up to four packets that all use the document's id, as text,
 * as their key. The document packet is always yielded and points to its folder's category through
 * the category cache. The file, latest-version and content packets follow only when their own
 * include toggle is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Reading;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

class DocumentFileAgent : Agent<Document, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

    /// <summary>
    /// Indexed by the document's Folder_Id, so every folder a document references must resolve to a
    /// category entry here.
    /// </summary>
    public required DocumentCategoryCache DocumentCategoryLookup { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
    {
        // Reused as both Id and DocumentId in every packet below, so each document gets at most
        // one file, one version and one content record.
        var Id = $"{Input.Id}";

        {
            // Size is set to -1 and hash and author to null because this source gives none of
            // them. Archived time comes from LastChanged, while modified time comes from DefaultTo
            // over LastChanged and SaveDate, both in the original time zone.
            var Result = new Frame<DocumentPacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input.Status),
                    Id = Id,
                    ReferenceCode = $"{Input.Id}",
                    File_Name = Input.FileName,
                    File_Size = -1,
                    File_Type = GetFileType(Input.FileName),
                    File_Hash = null,
                    File_AuthorName = null,
                    File_Archived_At = DateTimeExtensions.WithTimeZone(Input.LastChanged, Context.Timezones.OriginalTimeZone().Value),
                    File_Modified_At = DateTimeExtensions.WithTimeZone(DefaultTo(Input.LastChanged, Input.SaveDate), Context.Timezones.OriginalTimeZone().Value),

                    Related = OptionalPolymorphicIds.Parent(DocumentCategoryLookup[Input.Folder_Id].Id),
                },
            };

            yield return Result.Create();
        }

        if (Include_DocumentFile.IsEnabled(false))
        {
            Frame<DocumentFilePacket> FileResult = new()
            {
                Original =
                {
                    Id = Id, DocumentId = Id,
                },
            };

            yield return FileResult.Create();
        }

        // The version Type is 2 for external documents and 1 otherwise.
        if (Include_DocumentFileVersion_Latest.IsEnabled(false))
        {
            Frame<DocumentFileVersionPacket> FileVersionResult = new()
            {
                Original =
                {
                    Id = Id, DocumentId = Id,

                    Type = Input.IsExternal ? 2 : 1,
                },
            };

            yield return FileVersionResult.Create();
        }

        // The content record carries the document's PathName unchanged.
        if (Include_DocumentContent_RootPath.IsEnabled(false))
        {
            Frame<DocumentContentPacket> ContentResult = new()
            {
                Original =
                {
                    Id = Id, DocumentId = Id,

                    Path = Input.PathName,
                },
            };

            yield return ContentResult.Create();
        }
    }
}
