/*
 * Turns each employment record into migration packets: a communication whose body lists the
 * record's non-blank fields, a link from that communication to its matter, links to the creating
 * and updating users, and the document folders and files found on disk for the record. The first
 * three kinds are emitted only when their include setting is enabled, while the disk scan runs for
 * every folder that AgentHelpers.IncludeMatchingFolders returns for the record's files value. One
 * id derived from the record id ties all of these packets together, and records are deduplicated
 * by id before conversion.
 */
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Extract.Folder;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Prevail.Common;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class EmploymentAgent : Agent<Employment, Include_Any>
{
    /// <summary>
    /// Each required include setting switches one kind of output on or off, and the document
    /// settings are handed on unchanged to the file system traversal below.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Employment Input, QueryExtractorInputContext InputContext)
    {
        // The same value is both the communication id and the prefix for the related-entity,
        // participant and folder-scan ids, so every packet for one employment shares it.
        var communicationId = GetEmploymentId(Input.Id);
        var communicationIdPrefix = communicationId;
        var parentId = Input.MatterId;
        var parentType = MigrationDbContextTables.MatterPacket;

        if (Include_Communication.IsEnabled())
        {
            // Picks the first non-null of the start, requested and submitted dates after
            // conversion to the target time zone; for example, a null Date_From with a set
            // Date_Requested gives Date_Requested, and all nulls give the default.
            var dateFrom = new[] { Input.Date_From.WithTimeZone(TargetTimeZone.Value), Input.Date_Requested.WithTimeZone(TargetTimeZone.Value), Input.Date_Submitted.WithTimeZone(TargetTimeZone.Value) }.WhereIsNotNull().FirstOrDefault();
            // The end date falls back the same way, from Date_Till to Date_Received.
            var dateTill = new[] { Input.Date_Till.WithTimeZone(TargetTimeZone.Value), Input.Date_Received.WithTimeZone(TargetTimeZone.Value) }.WhereIsNotNull().FirstOrDefault();

            var bodyBuilder = new StringBuilder();
            // Each pair becomes a "label: value" line, and a blank label leaves just the value.
            // The two dates are interpolated as stored, without the time zone conversion above,
            // and a null date becomes an empty string that the blank check skips.
            foreach (var (label, value) in new (string, string)[]
            {
                (Resources.Employment_Occupation, Input.Occupation),
                (Resources.Employment_Title, Input.Title),
                (Resources.Employment_Salary, Input.Salary),
                (Resources.Employment_Workload, Input.Workload),
                (Resources.Employment_Duties, Input.Duties),
                (Resources.Employment_DateFrom, $"{Input.Date_From}"),
                (Resources.Employment_DateTill, $"{Input.Date_Till}"),
                (Resources.Gender_Notes, Input.Description),
            })
            {
                if (value.IsNotBlank())
                {
                    if (label.IsNotBlank())
                    {
                        bodyBuilder.Append($"{label}: ");
                    }
                    bodyBuilder.AppendLine(value);
                }
            }
            var bodyText = bodyBuilder.ToString();

            // Only the communication frame carries the record's metadata and its serialized
            // source.
            yield return new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Id = communicationId,
                    Body = { Text = bodyText },
                    Date =
                    {
                        From = dateFrom,
                        Till = dateTill,
                    },
                },
                Source = { Content = SerializeToString(Input) },
            }.WithMeta(Input).Create();
        }

        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            // Links the communication to its matter through a polymorphic id typed as a matter
            // packet.
            yield return new Frame<CommunicationRelatedEntityPacket>()
            {
                Original =
                {
                    Id = communicationIdPrefix,
                    Communication = { Id = communicationId },
                    RelatedTo = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
                },
            }.Create();
        }

        if (Include_CommunicationParticipatingUser.IsEnabled())
        {
            // The creator is recorded as sender and the updater as copy recipient. Each id joins
            // the prefix with the code name, so the two links stay distinct. They are built with
            // CreateIfValid rather than Create.
            foreach (var (codeName, legacyId, role) in new (string, string, CommunicationParticipatingPacketRole)[] { (Resources.Employment_CreatedBy, Input.Created_By, CommunicationParticipatingPacketRole.From), (Resources.Employment_UpdatedBy, Input.Updated_By, CommunicationParticipatingPacketRole.Cc) })
            {
                yield return new Frame<CommunicationParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([communicationIdPrefix, codeName]),
                        Role = role,
                        ReferenceCode = codeName,
                        Communication = { Id = communicationId },
                        Participant = { Type = MigrationDbContextTables.UserPacket, Id = legacyId },
                    },
                }.CreateIfValid();
            }
        }

        // Each matching folder brings its own error-handling options, which are passed straight to
        // the traversal.
        foreach (var (folderName, errorsAsExceptions, errorsAsLogs) in AgentHelpers.IncludeMatchingFolders(Input.Files))
        {
            // The scan path is built from the matter id, not the employment id: history folder,
            // then matter id, then folder name.
            var scanPath = Include_DocumentContent.JoinPath([HistoryFolder, parentId, folderName]);
            foreach (var docObj in new TraverseFileSystem()
            {
                SourcePath = scanPath,
                SourcePath_Note = null,
                IdPrefix = Frame.AggregateId([communicationIdPrefix, folderName]),
                Status = default,
                Include_DocumentFolder = Include_DocumentFolder,
                Include_DocumentFile = Include_DocumentFile,
                Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                Include_DocumentFileNote = null,
                Include_DocumentFolderNote = null,
                Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
                CommunicationId = communicationIdPrefix,
                ParentId = parentId,
                ParentType = parentType,
                DocumentCategoryId = DocumentCategoryId_Employment,
                RelativePath = [DocumentCategoryId_Employment],
                IfRootIsFolderAppendPath = [],
                IfRootIsFolderAppendName = true,
                Errors_As_Exceptions = errorsAsExceptions,
                Errors_As_Logs = errorsAsLogs,
            }.Expand(InputContext.Token))
            {
                // Objects are streamed as the traversal produces them, and cancellation comes from
                // the input context's token.
                yield return docObj;
            }
        }
    }
    protected override IAsyncEnumerable<Employment> GetItemsAsync(CancellationToken Token)
    {
        // DistinctBy keeps the first record for each id and drops later ones, so no employment is
        // converted twice into the same packet ids.
        return base.GetItemsAsync(Token).DistinctBy(x => x.Id);
    }
}
