/*
 * Turns each cached matter participating contact into custom field value packets, one for each
 * mapped field (at present only the claim number), each parented to the contact's matter.
 * GetItemsAsync streams the contact cache unchanged. ConvertItemAsync builds every packet id from
 * the contact id, the matter id and the field key, and emits packets only when the matter custom
 * field value include flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

/// <summary>
/// Exports <see cref="CustomFieldValuePacket"/> from
/// <see cref="MatterParticipatingContact_Standard"/>.
/// </summary>
internal class MatterCustomFieldValueAgent_Standard : Agent<MatterParticipatingContact_Standard, Include_Any>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    public required MatterParticipatingContactCache_Standard Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact_Standard Input, QueryExtractorInputContext InputContext)
    {
        // Each field on MatterParticipatingContact_Standard that maps to
        // a custom field definition becomes one packet.

        (string Key, string Value)[] fields =
        [
            (CustomFieldDefinitionPacketNames.ClaimNumber, Input.ClaimNumber),
        ];

        var m = $"{Input.MatterId}";
        var p = Frame.AggregateId($"{Input.Id}", m);

        // i is the custom field definition key and v the contact's value; the same key becomes
        // both the definition id and the last part of the packet id.
        foreach ((var i, var v) in fields)
        {
            // The flag is tested for each field, so a disabled flag yields nothing for any
            // contact.
            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
            {
                var w = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(p, i),
                        Value = v,
                        Parent = PolymorphicIds.From(m, MigrationDbContextTables.MatterPacket),
                        CustomFieldDefinition = { Id = i },
                    },
                }.CreateIfValid();

                yield return w;
            }
        }
    }

    protected override IAsyncEnumerable<MatterParticipatingContact_Standard> GetItemsAsync(CancellationToken Token) => Cache;
}
