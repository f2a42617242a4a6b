/*
 * Turns each cached deal-to-company association into a matter participation record, with the
 * company as a contact participant. GetItemsAsync supplies the cache as the input sequence.
 * ConvertItemAsync maps each association to at most one frame, depending on the participation
 * include flag.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Extensions.System;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealCompanyAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required DealCompanyAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        var MatterId = GetDealId(Input.FromObjectId);
        var ContactId = GetCompanyId(Input.ToObjectId);
        // The participation id is built from the mapped deal id, the mapped company id and the
        // association definition id. The definition id is null when the association carries no
        // definition.
        var ParticipationId = Frame.AggregateId(
            MatterId,
            ContactId,
            Input.AssociationDefinition?.Id);

        {
            // With the flag off, the iterator ends here and this association produces no frame.
            // The ids above are still computed first.
            if (!FlagOptions.IsEnabled(Include_MatterParticipatingContact, false))
                yield break;

            // The company is recorded as a participant of type ContactPacket. Its role is the
            // association label, or an empty string when the definition or its label is missing.
            yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = ParticipationId,
                        Matter = { Id = MatterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = ContactId,
                            Role = Input.AssociationDefinition?.Label ?? string.Empty
                        }
                    }
                }.CreateIfValid()!;
        }
    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(
        CancellationToken Token)
    {
        // The cache is returned as the input sequence itself, with no filtering.
        return Cache;
    }
}
