/*
 * Turns each evidence record into a communication packet, links from it to its matter and to two
 * users, and the document folders and files found on disk under that matter. GetItemsAsync drops
 * repeated Ids before conversion, so each Id is converted once. ConvertItemAsync emits each kind
 * of output only when its include property is enabled. The folder walk runs once per matching
 * folder that IncludeMatchingFolders yields from the record's files.
 */
using System.Linq;
using System.Threading;
using System.Collections.Immutable;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Folder;

namespace UniversalMigrator.Extract.Prevail.Agents
{
    using Include_Evidence = UniversalMigrator.Extract.Prevail.Legacy.Evidence;

    internal class EvidenceAgent : Agent<
        UniversalMigrator.Extract.Prevail.Legacy.Evidence,
        UniversalMigrator.Agents.Include_Any
    >
    {
        /// <summary>
        /// These required init-only properties must all be set when the agent is built; each one
        /// gates, or is passed on to control, one kind of emitted packet.
        /// </summary>
        public required Include_Communication Include_Communication { protected get; init; }

        public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

        public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

        public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
        
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }

        public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
        
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

        /// <summary>
        /// The property name differs from its type; it supplies the JoinPath root that the evidence
        /// folder paths are built on.
        /// </summary>
        public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Include_Evidence Input, QueryExtractorInputContext InputContext)
        {
            // This single derived id keys the communication, the communication id on its matter
            // and participant links, and the prefix of every file-walk id, which ties those
            // packets together.
            var EvidenceId = GetEvidenceId(Input.Id);

            var EvidenceId_FolderName = EvidenceId;
            var Matter_Id_FolderName = Input.MatterId;

            // The matter link is polymorphic, so the matter id is paired with the matter packet
            // type.
            var MatterId_Related_RecordType = MigrationDbContextTables.MatterPacket;

            if (Include_Communication.IsEnabled(false))
            {
                // Picks the first date left after WhereIsNotNull, in the order Requested, From,
                // Submitted, each converted to the target time zone. For example, if Requested is
                // null and From is set, From becomes the start date. If nothing remains,
                // FirstOrDefault yields the default.
                var Date_WithShortestAge = new[] { Input.Date_Requested.WithTimeZone(TargetTimeZone.Value), Input.Date_From.WithTimeZone(TargetTimeZone.Value), Input.Date_Submitted.WithTimeZone(TargetTimeZone.Value) }.WhereIsNotNull().FirstOrDefault();
                // Picks the end date the same way, trying Received first and then Till.
                var Date_WithYoungestAge = new[] { Input.Date_Received.WithTimeZone(TargetTimeZone.Value), Input.Date_Till.WithTimeZone(TargetTimeZone.Value) }.WhereIsNotNull().FirstOrDefault();

                var Description = Input.Description;

                // Only this packet gets the input's metadata through WithMeta.
                yield return new Frame<CommunicationPacket>
                {
                    Original =
                {
                    Id = EvidenceId,
                    Kind = Input.Type,
                    Subject = Input.Subject,
                    Body = { Text = Description },
                    Date =
                    {
                        From = Date_WithShortestAge,
                        Till = Date_WithYoungestAge,
                    },
                }
                }.WithMeta(Input).Create();
            }
            if (Include_CommunicationRelatedMatter.IsEnabled(false))
            {
                yield return new Frame<CommunicationRelatedEntityPacket>
                {
                    Original =
                {
                    Id = EvidenceId,
                    Communication = { Id = EvidenceId },
                    RelatedTo = PolymorphicIds.From(Input.MatterId, MatterId_Related_RecordType),
                }
                }.Create();
            }
            if (Include_CommunicationParticipatingUser.IsEnabled(false))
            {
                // Two fixed participants: the creator as the From side with code P1, and the last
                // updater as the To side with code P2.
                foreach (var (ReferenceCode, ParticipatingUserId, ParticipantRole) in 
                    new[]
                    {
                        ("P1", Input.Created_By, CommunicationParticipatingPacketRole._From),
                        ("P2", Input.Updated_By, CommunicationParticipatingPacketRole._To),
                    })
                {
                    // Joining the evidence id with the reference code gives each of the two
                    // participant packets its own id. CreateIfValid is used here, where the other
                    // blocks call Create.
                    yield return new Frame<CommunicationParticipatingEntityPacket>
                    {
                        Original =
                    {
                        Id = Frame.AggregateId(EvidenceId, ReferenceCode),
                        Role = ParticipantRole,
                        ReferenceCode = ReferenceCode,
                        Communication = { Id = EvidenceId },
                        Participant = { Type = MigrationDbContextTables.UserPacket, Id = ParticipatingUserId },
                    }
                    }.CreateIfValid();
                }
            }

            // Each matching folder comes with two flags. They are passed on below to decide
            // whether walk errors are raised as exceptions or written to the log.
            foreach (var (DirName, Include_DocumentIsPresent, Include_DocumentIsNotPresent) 
                in Input.Files.IncludeMatchingFolders())
            {
                // Builds the source path as root, HistoryFolder, matter id, folder name.
                var SourcePath = Include_DocumentContent.JoinPath(new[]
                {
                HistoryFolder, 
                Matter_Id_FolderName, 
                DirName 
                });

                // Prefixing ids with the evidence id and folder name keeps the ids apart when two
                // evidence records share a folder name. Found files are tied to this communication
                // and parented to the matter. Notes are switched off by passing default.
                foreach (var x in new TraverseFileSystem()
                {
                    SourcePath = SourcePath,
                    SourcePath_Note = default,
                    IdPrefix = Frame.AggregateId(EvidenceId, DirName),

                    Status = PacketStatus._,
                    Include_DocumentFolder = Include_DocumentFolder,
                    Include_DocumentFile = Include_DocumentFile,
                    Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                    Include_DocumentFileNote = default,
                    Include_DocumentFolderNote = default,

                    Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
                    CommunicationId = EvidenceId_FolderName,

                    ParentId = Matter_Id_FolderName,
                    ParentType = MigrationDbContextTables.MatterPacket,

                    DocumentCategoryId = DocumentCategoryId_Evidence,
                    RelativePath = [DocumentCategoryId_Evidence],
                    IfRootIsFolderAppendPath = [],
                    IfRootIsFolderAppendName = true,

                    Errors_As_Exceptions = Include_DocumentIsPresent,
                    Errors_As_Logs = Include_DocumentIsNotPresent,

                }.Expand(InputContext.Token))
                {
                    // Walk results stream straight through as they are produced. The walk is given
                    // the input context's cancellation token.
                    yield return x;
                }
            }
        }

        /// <summary>
        /// DistinctBy keeps the first item for each Id and drops later repeats, so one evidence Id
        /// never emits duplicate packets.
        /// </summary>
        protected override IAsyncEnumerable<Include_Evidence> GetItemsAsync(CancellationToken Token)
            => base.GetItemsAsync(Token).DistinctBy(x => x.Id);
    }
}
