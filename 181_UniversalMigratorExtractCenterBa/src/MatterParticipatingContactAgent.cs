/*
 * Turns records streamed from the linked-name query into packets that link a contact to a matter.
 * GetItemsAsync hands the query itself to the agent base as the item source. ConvertItemAsync maps
 * each record through the field names of the resolved linked-name definition and yields at most
 * one packet per record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class MatterParticipatingContactAgent : DefinitionAgentBase<Include_Any>
{
    public required UniversalMigrator.Agents.Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required ResolvedLinkedNameDefinitionCache Definition { protected get; init; }

    public required LinkedNameQuery Cache { protected get; init; }

    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
    {
        // The id is required before the include switch or the definition is checked, so a record
        // without one throws even when this include is disabled.
        var id = Input.Id ?? throw new Exception();

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            var definition = Definition.Value;

            // With no resolved definition or no field map, the record yields nothing rather than
            // failing.
            if (definition?.Fields is { } fields)
            {
                var status = GetPacketStatus(Input, fields.ActiveStatus);

                // Name and id candidates are kept only if non-blank, in name-then-id order, before
                // Coalesce reduces them to the single value stored on the packet; matter and role
                // follow the same pattern.
                var contact = new[] { Input.TryGetString(fields.Contact_Name), Input.TryGetString(fields.Contact_Id) }.WhereIsNotBlank().Coalesce();
                var matter = new[] { Input.TryGetString(fields.Matter_Name), Input.TryGetString(fields.Matter_Id) }.WhereIsNotBlank().Coalesce();
                var role = new[] { Input.TryGetString(fields.Role) }.WhereIsNotBlank().Coalesce();

                // The participant is typed as a contact packet, and the raw record is kept next to
                // the mapped values as serialized content plus its view link.
                var packet = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Status = status,
                        Id = id,
                        Matter = { Id = matter },
                        Participant = { Type = MigrationDbContextTables.ContactPacket, Id = contact, Role = role },
                        Created = { At = Input.TryGetDateTimeOffset(fields.Created_At), By = PolymorphicIds.FromUser(Input.TryGetString(fields.Created_By).Coalesce()) },
                        Updated = { At = Input.TryGetDateTimeOffset(fields.Updated_At) }
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                };

                yield return packet.Create();
            }
        }
    }
}
