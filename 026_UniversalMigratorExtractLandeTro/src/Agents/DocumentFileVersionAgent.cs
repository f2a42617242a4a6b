/*
 * Turns each legacy document file version record into a stream of storage packets. When version
 * extraction is on, it builds a path for the file's content under the content cache and hands the
 * record's content to a comparer. It then yields any error packets from that step, followed by the
 * version packet that points at that path. When note extraction is on, it also yields a note
 * packet with the same id. The two options are checked separately, so a record can yield both
 * groups of packets, one group, or nothing.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LandeTro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    /// <summary>
    /// Converts legacy document file version records into document file version, error, and note packets.
    /// </summary>
    internal class DocumentFileVersionAgent : Agent<DocumentFileVersion, Include_Any>
    {
        /// <summary>
        /// Gets the option that enables document file version extraction.
        /// </summary>
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

        /// <summary>
        /// Gets the option that provides the document content cache path.
        /// </summary>
        public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

        /// <summary>
        /// Gets the option that enables document file version note extraction.
        /// </summary>
        public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

        /// <summary>
        /// Converts <paramref name="Input"/> to document file version and optional related packets.
        /// </summary>
        /// <param name="Input">The legacy document file version record.</param>
        /// <param name="InputContext">The adapter processing context.</param>
        /// <returns>The resulting storage packets.</returns>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileVersion Input, QueryExtractorInputContext InputContext)
        {
            var DocumentFileVersionId = GetDocumentFileVersionId(Input.Id);
            // Despite its name, this holds the document file version table, which is later used as
            // the note parent's table.
            var DocumentFileIdFallback = MigrationDbContextTables.DocumentFileVersionPacket;
            var DocumentFileId = GetDocumentFileId(Input.ReferenceCode);
            string? DocumentFileFullPath = default;

            // The version and note blocks are independent, so the note can still be produced when
            // this option is off.
            if (Include_DocumentFileVersion.IsEnabled())
            {
                // The path is the folder segments derived from the parent file id, then one name
                // joined from the version id, the version padded to three digits and
                // "Id.Extension"; for example, Version 7, Id 42 and Extension pdf give 007 and
                // 42.pdf.
                DocumentFileFullPath = Include_DocumentContent.JoinPath(
                    [
                        "",
                        ..DocumentContentPacket.FolderizeId(DocumentFileId),
                        Frame.AggregateId(
                        [
                            DocumentFileVersionId,
                            $"{Input.Version:000}",
                            $"{Input.Id}.{Input.Extension}"
                        ])
                    ]);

                // Size stays null when the record has no Content.
                var Comparer = new DocumentFileComparer()
                {
                    FullPath = DocumentFileFullPath,
                    Created_At = Input.File_Date,
                    Size = Input.Content?.Size
                };

                // The content is passed as a deferred lambda, so it is read only when the comparer
                // asks for it.
                var Exception = await Comparer.AcquireAsync(() => Input.Content).DefaultAwait();

                // Error packets use the version id and table and are yielded ahead of the version
                // packet itself.
                foreach (var Result in Frame.FromExceptions(Exception, DocumentFileVersionId, MigrationDbContextTables.DocumentFileVersionPacket))
                    yield return Result;

                // Date and Created.At both come from File_Date in the target time zone and are
                // null when File_Date is null.
                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Status = Input.IsDeleted ? PacketStatus.Delete : PacketStatus.Insert,
                        Id = DocumentFileVersionId,
                        DisplayOrder = Input.Version,
                        Date = Input.File_Date?.WithTimeZone(TargetTimeZone.Value),
                        Content = { FromPath = DocumentFileFullPath },
                        DocumentFile = { Id = DocumentFileId },
                        Created = { At = Input.File_Date?.WithTimeZone(TargetTimeZone.Value) }
                    }
                }.Create();

                DocumentFileFullPath = null;
            }

            if (Include_DocumentFileVersionNote.IsEnabled())
            {
                // The note shares the version's id, and its parent is that same id in the version
                // table.
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = DocumentFileVersionId,
                        Description = TextMember.FromText(Input.Description),
                        Date = Input.File_Date?.WithTimeZone(TargetTimeZone.Value),
                        Parent = PolymorphicIds.From(DocumentFileVersionId, DocumentFileIdFallback),
                        Created = { At = Input.File_Date?.WithTimeZone(TargetTimeZone.Value) }
                    }
                }.CreateIfValid();
            }
        }
    }
}
