/*
 * Expands each medical record into a communication packet, a link from that communication to its
 * matter, participant packets for the creating and updating users, and document packets for files
 * found under the matter's history folder. Each packet kind has its own include flag, and file
 * traversal runs only for folders that AgentHelpers.IncludeMatchingFolders returns. One derived id
 * serves as the communication id everywhere, so all the packets point at the same communication.
 * Records are deduplicated by Id before conversion.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class MedicalAgent : Agent<Medical, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Medical Input, QueryExtractorInputContext InputContext)
    {
        // The derived id is used for the communication packet, the related-matter packet, the
        // participant ids and the traversal prefix, so they must all agree on it.
        string legacyPacketId = GetMedicalId(Input.Id);
        string communicationId = legacyPacketId;
        string matterId = Input.MatterId;
        string matterType = MigrationDbContextTables.MatterPacket;
        if (FlagOptions.IsEnabled(Include_Communication))
        {
            // TargetTimeZone must be set before conversion. If it has no value, the nullable
            // .Value access throws.
            DateTimeOffset? fromDate = Input.Date_From.WithTimeZone(TargetTimeZone!.Value);
            DateTimeOffset? tillDate = Input.Date_Till.WithTimeZone(TargetTimeZone!.Value);
            string text = Input.Description;
            Frame<CommunicationPacket> frame = new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Id = legacyPacketId,
                    Kind = Input.Type,
                    Subject = Input.Subject,
                    Body = { Text = text },
                    Date =
                    {
                        From = fromDate,
                        Till = tillDate
                    }
                }
            }.WithMeta(Input);

            yield return frame.Create();
        }

        if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
        {
            // The link is polymorphic: the matter id is paired with the matter table name so the
            // target type can be resolved later.
            Frame<CommunicationRelatedEntityPacket> frame = new()
            {
                Original =
                {
                    Id = legacyPacketId,
                    Communication = { Id = communicationId },
                    RelatedTo = PolymorphicIds.From(matterId, matterType)
                }
            };

            yield return frame.Create();
        }

        // The creator is recorded as the From/source participant and the last updater as the
        // To/target participant. Both are typed as users.
        if (FlagOptions.IsEnabled(Include_CommunicationParticipatingUser))
        {
            (string ReferenceCode, string UserId, CommunicationParticipatingPacketRole Role)[] userRoles =
            [
                (Roles.From, Input.Created_By, CommunicationParticipatingPacketRole.Source),
                (Roles.To, Input.Updated_By, CommunicationParticipatingPacketRole.Target),
            ];
            foreach ((string referenceCode, string userId, CommunicationParticipatingPacketRole role) in userRoles)
            {
                // Joining the communication id with the reference code gives each role its own id,
                // so the two participant packets of one communication don't collide.
                Frame<CommunicationParticipatingEntityPacket>? frame = new Frame<CommunicationParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, referenceCode),
                        Communication = { Id = communicationId },
                        ReferenceCode = referenceCode,
                        Role = role,
                        Participant = { Type = MigrationDbContextTables.UserPacket, Id = userId },
                    }
                }.CreateIfValid();
                yield return frame;
            }
        }

        // Each matching entry carries its own choice of whether traversal errors raise exceptions
        // or are only logged.
        foreach ((string FileName, bool Errors_As_Exceptions, bool Errors_As_Logs) folder in AgentHelpers.IncludeMatchingFolders(Input.Files))
        {
            // The path is built from the content root, then the history folder, the matter id and
            // the entry's file name.
            string sourceFolderPath = Include_DocumentContent.JoinPath([HistoryFolder, matterId, folder.FileName]);
            // The prefix joins the medical id and file name, keeping ids from different folders
            // distinct. Note packets are turned off by the null flags. Files are parented to the
            // matter, linked to this communication and filed under the medical category.
            TraverseFileSystem extract = new()
            {
                SourcePath = sourceFolderPath,
                SourcePath_Note = null,
                IdPrefix = Frame.AggregateId(legacyPacketId, folder.FileName),
                Status = default,
                Include_DocumentFolder = Include_DocumentFolder,
                Include_DocumentFile = Include_DocumentFile,
                Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                Include_DocumentFileNote = null,
                Include_DocumentFolderNote = null,
                Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
                CommunicationId = communicationId,
                ParentId = matterId,
                ParentType = matterType,
                DocumentCategoryId = DocumentCategoryId_Medical,
                RelativePath = [DocumentCategoryId_Medical],
                IfRootIsFolderAppendPath = [],
                IfRootIsFolderAppendName = true,
                Errors_As_Exceptions = folder.Errors_As_Exceptions,
                Errors_As_Logs = folder.Errors_As_Logs
            };
            // Traversal is enumerated synchronously, and each packet it produces is passed through
            // unchanged.
            foreach (object f in extract.Expand(InputContext.Token))
                yield return f;
        }
    }

    /// <summary>
    /// DistinctBy keeps the first record for each Id, so a repeated Id is converted only once.
    /// </summary>
    protected override IAsyncEnumerable<Medical> GetItemsAsync(CancellationToken Token) => base.GetItemsAsync(Token).DistinctBy(x => x.Id);
}
