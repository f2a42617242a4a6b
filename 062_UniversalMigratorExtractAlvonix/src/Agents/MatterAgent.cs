/*
 * Turns one legacy matter record into up to three kinds of packets, and each kind is emitted only
 * when its include flag is enabled: the matter itself, two custom field values, and an office
 * participation link. Every packet is keyed off the same Matter_Id and Matter_Type, so the values
 * and the participation point back at the matter packet by that pair. The matter's client comes
 * from the first client row for the matter in MatterClients. Its opening or closing date depends
 * on the stage looked up in MatterStages.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Alvonix.Agents;

// MatterAgent: legacy.Matter → Matter + CustomFieldValue + OfficeParticipatingEntity packets.
internal class MatterAgent : Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
    public required UserCache Users { protected get; init; }
    public required UserTypeCache UserTypes { protected get; init; }
    public required MatterClientCache MatterClients { protected get; init; }
    public required MatterStageCache MatterStages { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        string Matter_Id = $"{Input.Id}";
        string Matter_Type = MigrationDbContextTables.MatterPacket;

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // Only the first client linked to the matter is used. With none, contactId is null,
            // and string interpolation turns the client Id into an empty string.
            var legMatterClient = MatterClients.ByMatterId[Input.Id].FirstOrDefault();
            var contactId = legMatterClient?.ContactId;
            // A stage id that is not in the cache leaves matterStage null, so IsOpen receives a
            // null subject.
            var matterStage = MatterStages.ById.TryGetValue(Input.MatterStatusId);
            bool isOpen = MatterStageIds.IsOpen(matterStage?.Subject);
            // MatterStatusDate lands in exactly one of the two dates. For a stage counted as open
            // it becomes Date_Opened and Date_Closed stays null; otherwise it is the reverse, so a
            // closed matter carries no opening date.
            DateTime? Date_Opened = isOpen ? Input.MatterStatusDate : null;
            DateTime? Date_Closed = isOpen ? null : Input.MatterStatusDate;

            var matterPacketFrame = new Frame<MatterPacket>
            {
                Original =
                {
                    Id = Matter_Id,
                    ReferenceCode = Input.DisplayNumber_Internal,
                    Description = Input.Description,
                    Date_Closed = Date_Closed,
                    Date_Opened = Date_Opened,
                    ClientContact =
                    {
                        Id = $"{contactId}",
                    },
                    MatterStage =
                    {
                        Id = $"{Input.MatterStatusId}"
                    },
                    PracticeArea =
                    {
                        Id = $"{Input.PracticeAreaId}"
                    },
                    Created =
                    {
                        At = Input.Created_At,
                        By = PolymorphicIds.FromUser(Input.Created_By),
                    },
                    Updated =
                    {
                        At = Input.Updated_At,
                        By = PolymorphicIds.FromUser(Input.Updated_By),
                    },
                },
            }.Create();
            yield return matterPacketFrame;
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // Each matter gets two values: the external display number as a string, and the filing
            // value. The filing value's id is prefixed with the same definition id, AggregateId of
            // MatterPacket and Custom_Filing_Id, that MatterFilingTypesAgent uses for its preset
            // ids.
            foreach ((string definitionName, string customValue) in new[]
                        {
                            (CustomFieldDefinitionPacketNames.External_ReferenceCode,
                                CustomFieldValuePacket.StringValue(Input.DisplayNumber_External)),
                            (Custom_Filing_Id,
                                Frame.PrefixId(Frame.AggregateId(MigrationDbContextTables.MatterPacket,
                                    Custom_Filing_Id),$"{Input.Custom_Filing_Id}")),
                        })
            {
                // The id combines matter id, type and definition name, giving one value per matter
                // and definition. For the filing entry, the definition id equals the Definition_Id
                // built in MatterFilingTypesAgent.
                var matterField = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Matter_Id, Matter_Type, definitionName),
                        Value = customValue,
                        Parent = PolymorphicIds.From(Matter_Id, Matter_Type),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(Matter_Type, definitionName),
                        }
                    },
                }.CreateIfValid();
                yield return matterField;
            }
        }

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingMatter))
        {
            // The id is keyed by type and then matter id, so each matter yields one participation.
            // The office comes from the matter's OfficeDocumentId through GetOfficeDocumentId.
            var participant = new Frame<OfficeParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Matter_Type, Matter_Id),
                    Office = { Id = GetOfficeDocumentId(Input.OfficeDocumentId) },
                    Participant =
                    {
                        Type = Matter_Type,
                        Id = Matter_Id,
                    },
                }
            }.CreateIfValid();
            yield return participant;
        }
    }
}
