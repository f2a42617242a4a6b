/*
 * Turns one legacy matter record into a lazy stream of migration packets, one group for each
 * include switch that is enabled: the matter itself, its participating contact, four custom field
 * values, a note and an office link. Every packet is keyed by, or points back to, the matter id
 * derived once from the input id, so the related packets all reference the same matter. The client
 * cache is read only while the matter packet is being built. Packets come out in source order, so
 * the matter packet precedes the others it relates to.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
    /// <summary>
    /// Needed only to resolve the client's party id; the participating contact id further down is
    /// resolved without this cache.
    /// </summary>
    public required ClientCache Clients { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the Id of the matter, participating-contact, note and office
        // packets, and as the parent of each custom field value.
        string matterId = GetMatterId(Input.Id);
        string matterPacketTable = MigrationDbContextTables.MatterPacket;

        if (Include_Matter.IsEnabled())
        {
            string clientContactId = GetPartyId(Clients, Input.Client_Id);
            // Unlike every other packet here, this one is finished with Create rather than
            // CreateIfValid. Its Source content keeps the serialized input record alongside the
            // mapped fields.
            var obj = new Frame<MatterPacket>
            {
                Original =
                {
                    Id = matterId,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                    Date_Closed = Input.Closed_At.WithTimeZone(TargetTimeZone.Value),
                    Date_Opened = Input.Opened_At.WithTimeZone(TargetTimeZone.Value),
                    ClientContact = { Id = clientContactId },
                    MatterStage = { Id = GetMatterStageId(Input.Stage_Id) },
                    PracticeArea = { Id = GetPracticeAreaId(Input.Practice_Area_Id) },
                    Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();
            yield return obj;
        }

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // The participant is typed as a contact, linking the matter's Contact_Id to this
            // matter.
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = matterId,
                    Matter = { Id = matterId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = GetPartyId(Input.Contact_Id)
                    }
                }
            }.CreateIfValid();
        }

        // Each tuple pairs a custom field definition name with the matter's value for it, so each
        // matter yields four value packets when this switch is on.
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string Name, string Value)[] customFieldValuesWithNames =
            [
                (CustomFieldDefinitionPacketNames.Currency, GetMatterCurrencyId(Input.Currency_Id)),
                (CustomFieldDefinitionPacketNames.Department, GetDepartmentId(Input.Department_Id)),
                (Custom_Matter_WorkType, Input.Custom_Matter_WorkType),
                (Custom_Matter_IsBillable, CustomFieldValuePacket.StringValue(Input.Custom_Matter_IsBillable))
            ];

            foreach ((string Name, string Value) in customFieldValuesWithNames)
            {
                // Definitions are looked up by the matter table plus the field name, so the same
                // name resolves to the same definition for every matter.
                string customFieldDefinitionId = GetCustomFieldDefinitionId(matterPacketTable, Name);

                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(customFieldDefinitionId, matterId),
                        Value = Value,
                        Parent = PolymorphicIds.From(matterId, matterPacketTable),
                        CustomFieldDefinition = { Id = customFieldDefinitionId }
                    }
                }.CreateIfValid();
            }
        }

        if (Include_MatterNote.IsEnabled())
        {
            // The note takes the matter id as its own Id and names the matter as its parent, so
            // each matter has at most one note from this record.
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = matterId,
                    Description = { Text = Input.Note },
                    Parent = PolymorphicIds.From(matterId, matterPacketTable)
                }
            }.CreateIfValid();
        }

        if (Include_OfficeParticipatingMatter.IsEnabled())
        {
            // This reverses the contact link above: the office is the target and the matter itself
            // is the participant, typed by the matter table.
            yield return new Frame<OfficeParticipatingEntityPacket>
            {
                Original =
                {
                    Id = matterId,
                    Office = { Id = GetOfficeId(Input.Office_Id) },
                    Participant =
                    {
                        Type = matterPacketTable,
                        Id = matterId
                    }
                }
            }.CreateIfValid();
        }
    }
}
