/*
 * Turns each legacy ledger row into a stream of migration packets: at most one billing activity,
 * an optional communication with its matter link and two participant records, then the document
 * packets found in the row's matching history folders. ConvertItemAsync handles one row per call
 * and yields each packet lazily, so packets come out in the order built. All packets for a row
 * share one derived ledger id, which lets activity, communication, matter link and participants
 * point at each other. Each packet kind is gated by its own required include setting, set once at
 * construction through init.
 */
using System.Collections.Immutable;
using FormData = UniversalMigrator.Extract.Prevail.Legacy.Ledger;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Extract.Folder;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// The agent is responsible for defining how <see cref="Storage">storage</see> is
/// initialized and transformed, as well as coordinating between the <see cref="Inputs.FormReader">form readers</see>
/// and the <see cref="Uploaders"/>.
/// </summary>
internal class LedgerAgent : Agent<FormData, Include_Any>
{
    #region Include properties

    /// <see cref="Include_TimeActivity"/>
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }

    /// <see cref="Include_ExpenseActivity"/>
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }

    /// <see cref="Include_FeeActivity"/>
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }

    /// <see cref="Include_Communication"/>
    public required Include_Communication Include_Communication { protected get; init; }

    /// <see cref="Include_CommunicationRelatedMatter"/>
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    /// <see cref="Include_CommunicationParticipatingUser"/>
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

    /// <see cref="Include_CommunicationRelatedDocumentFile"/>
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

    /// <see cref="Include_DocumentFile"/>
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    /// <see cref="Include_DocumentFolder"/>
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    /// <see cref="Include_DocumentFileVersion_Latest"/>
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    /// <see cref="Include_DocumentContent"/>
    public required Include_DocumentContent_RootPath Include_DocumentContent { protected get; init; }

    #endregion Include properties

    #region Expand/Contract methods

    /// <summary>
    /// Runs once per ledger row. Three sections run in a fixed order: activities, then
    /// communication records, then folder traversal. Each is gated on its own, so a row can yield
    /// anything from zero packets up to one activity, one communication, one matter link, two
    /// participants and any number of document packets.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(FormData Input, QueryExtractorInputContext InputContext)
    {
        #region Metadata

        // Building the id from row id, matter, invoice and user makes it unique per combination,
        // not just per row id. GetLedgerId then maps that aggregate into the ledger id space.
        var communicationId = GetLedgerId(Frame.AggregateId(Input.Id, Input.MatterId, Input.InvoiceId, Input.UserId));
        // The communication uses the same id as the activity, so the related-entity, participant
        // and document packets below can reference it by this single value.
        var communicationPacketId = communicationId;
        var matterId = Input.MatterId;
        // Every packet built here has a matter as its parent, so the parent table is fixed rather
        // than read from the row.
        var matterType = MigrationDbContextTables.MatterPacket;
        // The date is converted once into the target time zone and reused by every packet, so
        // activity and communication times agree.
        var date = Input.Date.WithTimeZone(TargetTimeZone.Value);
        var subject = Input.Subject;
        var description = Input.Description;

        #endregion Metadata

        #region Activities

        // This is an else-if chain, so a row yields at most one activity. If the type matches but
        // the include setting rejects the invoice, no activity is produced: the later branches
        // test other types and cannot match.
        if (Input.Type == LedgerType.TimeEntry && Include_TimeActivity.Includes_Invoice(Input.InvoiceId))
        {
            // Time entries carry both duration and hourly rate. The row's total goes into
            // Total.Override instead of being left to be derived from those two.
            var timeActivity = new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Id = communicationId,
                    Subject = subject,
                    Description = description,
                    Date =  date,                
                    Duration = Input.Duration,
                    HourlyRate = Input.Rate,
                    Total =
                    {
                        Override = Input.Total
                    },
                    Parent = PolymorphicIds.From
                    (
                        Input.MatterId,
                        MigrationDbContextTables.MatterPacket 
                    ),
                    ArInvoice =
                    {
                        /// <see cref="Loaders.ArInvoiceLoader"/>
                        Id = Input.InvoiceId
                    },
                    TimeActivityTemplate =
                    {
                        /// <see cref="Loaders.TimeActivityTemplateLoader"/>
                        Id = Input.Category,
                    },
                    User =
                    {
                        Id = Input.UserId
                    }
                }
            }.WithMeta(Input).Create();

            // The activity is yielded before the communication, so downstream consumers see it
            // first for each row.
            yield return timeActivity;
        }

        else if (Input.Type == LedgerType.CostEntry && Include_ExpenseActivity.Includes_Invoice(Input.InvoiceId))
        {
            // Expense entries have no duration. The row's Rate value is stored as the unit count,
            // and the row total again overrides any computed total.
            var expenseActivity = new Frame<ExpenseActivityPacket>()
            {
                Original =
                {
                    Id = communicationId,
                    Subject = subject,
                    Description = description,
                    Date =  date,                
                    Total =
                    {
                        Override = Input.Total
                    },
                    Unit =
                    {
                        Count = Input.Rate,
                    },
                    Parent = PolymorphicIds.From
                    (
                        Input.MatterId,
                        MigrationDbContextTables.MatterPacket 
                    ),
                    ArInvoice =
                    {
                        /// <see cref="Loaders.ArInvoiceLoader"/>
                        Id = Input.InvoiceId
                    },
                    ExpenseActivityTemplate =
                    {
                        /// <see cref="Loaders.ExpenseActivityTemplateLoader"/>
                        Id = Input.Category,
                    },
                    User =
                    {
                        Id = Input.UserId
                    }
                }
            }.WithMeta(Input).Create();

            // Yields the expense packet; the communication section below still runs for this row.
            yield return expenseActivity;
        }
        else if (Input.Type == LedgerType.FeeEntry && Include_FeeActivity.Includes_Invoice(Input.InvoiceId))
        {
            // Fee entries carry only a total, parent, invoice, template and user, with no
            // duration, rate or unit.
            var feeActivity = new Frame<FeeActivityPacket>()
            {
                Original =
                {
                    Id = communicationId,
                    Subject = subject,
                    Description = description,
                    Date =  date,                
                    Total =
                    {
                        Override = Input.Total
                    },
                    Parent = PolymorphicIds.From
                    (
                        Input.MatterId,
                        MigrationDbContextTables.MatterPacket 
                    ),
                    ArInvoice =
                    {
                        /// <see cref="Loaders.ArInvoiceLoader"/>
                        Id = Input.InvoiceId
                    },
                    FeeActivityTemplate =
                    {
                        /// <see cref="Loaders.FeeActivityTemplateLoader"/>
                        Id = Input.Category,
                    },
                    User =
                    {
                        Id = Input.UserId
                    }
                }
            }.WithMeta(Input).Create();

            // Yields the fee packet; only one of the three activity branches can reach its yield
            // for a given row.
            yield return feeActivity;
        }

        #endregion Activities

        #region Communication

        // Checked on its own, so a communication is produced even when no activity matched or the
        // activity's invoice was excluded.
        if (Include_Communication.IsEnabled())
        {
            // The end time is the start plus the row duration, for example 09:00 plus 1h30 gives a
            // Till of 10:30. A zero duration makes From and Till equal.
            var communicationEnd = date.Add(Input.Duration);
            // The communication keeps the subject, uses the description as body text, and spans
            // the From–Till window computed above.
            var communication = new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Id = communicationPacketId,

                    Subject = Input.Subject,
                    Body =
                    {
                        Text = description,
                    },

                    Date =
                    {
                        From = date,
                        Till = communicationEnd,
                    }
                }
            }.WithMeta(Input).Create();

            // Yields the communication itself; the link and participant packets below refer to it
            // by communicationPacketId.
            yield return communication;
        }

        // Gated separately from the communication, so the matter link can be produced even when
        // the communication packet is switched off.
        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            // Links the communication to the row's matter. Unlike the other frames it is created
            // without WithMeta, so it carries no row metadata.
            var communicationRelatedEntity =new Frame<CommunicationRelatedEntityPacket>()
            {
                Original =
                {
                    Id = communicationId,

                    Communication =
                    {
                        Id = communicationPacketId
                    },
                    RelatedTo = PolymorphicIds.From
                    (
                        matterId,
                        MigrationDbContextTables.MatterPacket
                    )
                }
            }.Create();

            // Yields the matter link before the participant packets.
            yield return communicationRelatedEntity;
        }

        // Emits two participants per row, with the row's creator as sender and its last updater as
        // follower.
        if (Include_CommunicationParticipatingUser.IsEnabled())
        {
            // Each reference code combines the id prefix with the role name, so the two entries
            // get distinct codes even when creator and updater are the same user.
            var participantDetails = new[]
            {
                (
                    // A unique code within the scope of the user.
                    ReferenceCode: Frame.AggregateId(Utils.Models.Utility.IdPrefix, CommunicationParticipatingPacketRole.Sender.ToString()),
                    Value: Input.Created_By,
                    Role: CommunicationParticipatingPacketRole.Sender
                ),
                (
                    // A unique code within the scope of the user.
                    ReferenceCode: Frame.AggregateId(Utils.Models.Utility.IdPrefix, CommunicationParticipatingPacketRole.Follower.ToString()),
                    Value: Input.Updated_By,
                    Role: CommunicationParticipatingPacketRole.Follower
                )
            };

            // Processed in array order, so the sender packet is always yielded before the follower
            // packet.
            foreach (var participantDetail in participantDetails)
            {
                // The participant id joins the ledger id with the role's reference code, giving
                // exactly two distinct ids per ledger row. CreateIfValid is used here instead of
                // Create.
                var participating = new Frame<CommunicationParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, participantDetail.ReferenceCode),

                        Role = participantDetail.Role,
                        ReferenceCode = participantDetail.ReferenceCode,

                        Communication =
                        {
                            Id = communicationPacketId
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            /// <see cref="Uploaders.UserUploader"/>
                            Id = participantDetail.Value
                        }
                    }
                }.CreateIfValid();

                // Whatever CreateIfValid returns is yielded as-is, one item per role.
                yield return participating;
            }
        }

        {
            // This block has no include gate of its own; the document include settings are handed
            // to the traverser, which applies them.
            var infos = AgentHelpers.IncludeMatchingFolders(Input.Files);
            // Each matching folder is traversed independently and its packets are streamed out
            // before the next folder starts.
            foreach (var info in infos)
            {
                // Resolves the folder under the history root as HistoryFolder / matter id / folder
                // path, using the content include's path joining.
                var infoRootPath = Include_DocumentContent.JoinPath(
                [
                    HistoryFolder,
                    matterId,
                    info.Path,
                ]);

                // The id prefix combines the ledger id with the folder path. This keeps ids unique
                // when one ledger row lists several folders. Note sources and note includes are
                // left at their defaults, so notes are not supplied. Files are parented to the
                // matter, linked to this communication, and placed in the ledger document
                // category.
                var File = new TraverseFileSystem()
                {
                    // Traverse
                    SourcePath = infoRootPath,
                    SourcePath_Note = default,

                    // Packet
                    IdPrefix = Frame.AggregateId(communicationPacketId, info.Path),
                    Status = default,

                    // Include
                    Include_DocumentFolder = Include_DocumentFolder,
                    Include_DocumentFile = Include_DocumentFile,
                    Include_DocumentFileVersion_Latest = Include_DocumentFileVersion_Latest,
                    Include_DocumentFileNote = default,
                    Include_DocumentFolderNote = default,

                    // DocumentFile (extends) CommunicationRelatedDocumentFile, Include_CommunicationRelatedDocumentFile
                    Include_CommunicationRelatedDocumentFile = Include_CommunicationRelatedDocumentFile,
                    CommunicationId = communicationPacketId,

                    // Parent
                    ParentId = matterId,
                    ParentType = matterType,

                    // Include_Categorization
                    DocumentCategoryId = DocumentCategoryId_Ledger,
                    RelativePath = [DocumentCategoryId_Ledger],
                    IfRootIsFolderAppendPath = [],
                    IfRootIsFolderAppendName = true,


                    Errors_As_Exceptions = info.Errors_As_Exceptions,
                    Errors_As_Logs = info.Errors_As_Logs,

                }.Expand(InputContext.Token);

                // Expand is given the input's cancellation token. Its packets are passed straight
                // through in the order it produces them.
                foreach (var packet in File)
                    yield return packet;
            }
        }

        #endregion Communications;

        // Ends the sequence after the last folder's packets.
        yield break;
    }

    #endregion Expand/Contract methods

}
