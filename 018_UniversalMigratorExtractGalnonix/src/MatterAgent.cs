/*
 * Turns each case-file record from Cache into the packets that describe one matter: the matter
 * itself, a link for each responsible staff member, a rate-class assignment and six custom field
 * values. Each group is emitted only when its own include flag is enabled, so any subset can be
 * extracted. Every packet is keyed off the same matter_id, which lets the related records point
 * back to their matter. GetItemsAsync supplies the input records, and ConvertItemAsync yields
 * packets lazily for each one.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class MatterAgent : Agent<CaseFileJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required UniversalMigrator.Common.Galnonix.Agents.CaseFileApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseFileJson Input, QueryExtractorInputContext InputContext)
    {
        // When the record has no Id, a generated id is used instead. The same value is reused as
        // the key or parent for every packet below.
        var matter_id = Input.Id ?? Input.CreateUUIDString_Id();
        var matter_type = MigrationDbContextTables.MatterPacket;

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // The status is Active only when ActivityStatus equals the text of
            // ActivityStatus.Active exactly. A null or any other value gives Inactive.
            var status = ActivityStatus.Active.AsText().Equals(Input.ActivityStatus) ? PacketStatus.Active : PacketStatus.Inactive;

            var matter = new Frame<MatterPacket>
            {
                Original =
                {
                    Status = status,
                    Id = matter_id,
                    ReferenceCode = Input.CasefileNumber ?? Input.CreateUUIDString_ReferenceCode(),
                    Description = Input.Description ?? Input.CreateUUIDString_Description(),
                    Date_Closed = Converters.FromLongDate(Input.CloseDate),
                    Date_Opened = Converters.FromLongDate(Input.OpenDate),
                    Date_Pended = Converters.FromLongDate(Input.InactiveDate),
                    ClientContact = { Id = GetContactId(Input.ContactId) },
                    PracticeArea = { Id = Input.AreaOfLawId ?? Input.CreateUUIDString_PracticeArea() },
                    Updated = { At = Input.ModifiedUTC },
                },
                Source = { Content = Serialize(Input) },
            }.Create();

            yield return matter;
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
        {
            // Only staff entries flagged Responsible produce a link, and each link gets the
            // ResponsibleAttorney role. The id combines matter and user, so the same pair always
            // yields the same id.
            foreach (var x in Input.Staff.Where(x => x.Responsible))
            {
                var user_id = GetUserId(x.UserId);
                var matterparticipatinguser = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matter_id, user_id),
                        Matter = { Id = matter_id },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = user_id,
                            Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                        },
                    },
                }.CreateIfValid();

                yield return matterparticipatinguser;
            }
        }

        if (FlagOptions.IsEnabled(Include_RateClassAssignedToMatter))
        {
            // The packet Id is matter_id itself, so there is one rate-class assignment per matter.
            // A null RateGroupId falls back to a generated rate-class id.
            var rcatem = new Frame<RateClassAssignedToEntityPacket>
            {
                Original =
                {
                    Id = matter_id,
                    RateClass = { Id = Input.RateGroupId ?? Input.CreateUUIDString_RateClass() },
                    AssignedTo = PolymorphicIds.From(matter_id, matter_type),
                },
            }.Create();

            yield return rcatem;
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // CasefileNumber feeds both the matter's ReferenceCode above and the court case number
            // field here. Each value goes through CustomFieldValuePacket.StringValue before use.
            var fields = new (string CustomFieldId, string FieldValue)[]
            {
                (CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldValuePacket.StringValue(Input.CrossReference)),
                (CustomFieldDefinitionPacketNames.CourtCase_Number, CustomFieldValuePacket.StringValue(Input.CasefileNumber)),
                (CustomFieldDefinitionPacketNames.External_Id, CustomFieldValuePacket.StringValue(Input.ExternalId)),
                (CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction, CustomFieldValuePacket.StringValue(Input.CourtJurisdiction)),
                (CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(Input.CasefileLocation)),
                (CustomFieldDefinitionPacketNames.Judge_Name, CustomFieldValuePacket.StringValue(Input.Judge)),
            };

            foreach (var (field, value) in fields)
            {
                // The value id combines matter, matter type and field, so each field of each
                // matter gets its own id. The definition id leaves out the matter, so it is shared
                // by all matters.
                var cftp = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matter_id, matter_type, field),
                        Value = value,
                        Parent = PolymorphicIds.From(matter_id, matter_type),
                        CustomFieldDefinition = { Id = Frame.AggregateId(matter_type, field) },
                    },
                }.CreateIfValid();

                yield return cftp;
            }
        }
    }
    /// <summary>
    /// The input records come straight from the injected Cache query.
    /// </summary>
    protected override IAsyncEnumerable<CaseFileJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
