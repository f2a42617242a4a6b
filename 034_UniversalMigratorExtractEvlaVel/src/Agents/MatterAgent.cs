/*
 * Turns each legacy matter row into one matter packet, three participating-user packets and three
 * custom field value packets, and each group is gated by its own include switch. Every packet uses
 * a single matter id, either the row's own or a newly generated one, so the Matter and Parent
 * links all resolve to the same matter. The participant and custom field frames are emitted
 * through CreateIfValid rather than Create.
 */
namespace UniversalMigrator.Extract.EvlaVel.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

internal class MatterAgent : Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // When Input.Id is null a new id comes from Agent.CreateId. It is made once per row, so
        // every packet yielded in this call refers to the same value.
        string matterId = Input.Id ?? Agent.CreateId();

        // The matter packet table name serves as the custom field parent type and is also part of
        // both custom field ids.
        string Table = MigrationDbContextTables.MatterPacket;

        if (Include_Matter.IsEnabled())
        {
            // A closed matter gets status Old and an open one gets Unknown, and Created.At reuses
            // the opening date.
            yield return new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = Input.IsClosed ? PacketStatus.Old : PacketStatus.Unknown,
                    Id = matterId,
                    ReferenceCode = Input.DisplayNumber,
                    Subject = Input.Description,
                    Description = Input.Comment,
                    Date_Closed = Input.Closed_At,
                    Date_Opened = Input.Opened_At,
                    ClientContact = { Id = ClientContactId(Input.ClientId) },
                    PracticeArea = { Id = Input.PracticeAreaId },
                    Created = { At = Input.Opened_At },
                },
            }.Create();
        }

        if (Include_MatterParticipatingUser.IsEnabled())
        {
            (string key, string? userId, string role, decimal percentage)[] claims =
            [
                (Agent.FE_code(), Input.FECodeUserId, Agent.FE_code(), 0),
                (Agent.Partner(), Input.PartnerUserId, Agent.Partner(), 0),
                (Agent.Secretary(), Input.SecretaryUserId, Agent.Secretary(), 0),
            ];

            // Every claim carries a percentage of 0 and its role name as the role value.
            for (int i = 0; i < claims.Length; i++)
            {
                (string key, string? userId, string role, decimal percentage) item = claims[i];

                // The id aggregates the matter id with the role key, so each matter has one stable
                // participant packet per role. The user id can be null when the row has no user in
                // that role.
                yield return new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matterId, item.key),
                        Percentage = item.percentage,
                        Matter = { Id = matterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = item.userId,
                            Role = item.role,
                        },
                    },
                }.CreateIfValid();
            }
        }

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            (string Key, string Value)[] mattercustomFieldValues =
            [
                (CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldValuePacket.StringValue(Input.DisplayNumber_Old)),
                (CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldValuePacket.StringValue(Input.DisplayNumber_Other)),
                (CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(Input.Location)),
            ];

            for (int i = 0; i < mattercustomFieldValues.Length; i++)
            {
                (string key, string value) = mattercustomFieldValues[i];

                // The value id aggregates matter id, table and key, while the definition id
                // aggregates only table and key. All matters therefore share one definition per
                // key, and each matter gets its own value.
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(matterId, Table, key),
                        Value = value,

                        Parent = PolymorphicIds.From(matterId, Table),

                        CustomFieldDefinition = { Id = Frame.AggregateId(Table, key) },
                    },
                }.CreateIfValid();
            }
        }
    }
}
