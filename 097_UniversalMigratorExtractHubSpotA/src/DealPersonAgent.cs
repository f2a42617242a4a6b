/*
 * Turns each cached deal-to-person association into a matter participation record with the person
 * as a contact participant. GetItemsAsync returns the cache as the input, and ConvertItemAsync
 * emits at most one frame per association. The same participation include flag gates company links
 * too, so both participant kinds are switched on or off together.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Extensions.System;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealPersonAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required DealPersonAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        var MatterId = GetDealId(Input.FromObjectId);
        var ContactId = GetPersonId(Input.ToObjectId);
        // The participation id depends on the deal id, the person id and the association
        // definition id. The definition id is null if the association has no definition.
        var ParticipationId = Frame.AggregateId(
            MatterId,
            ContactId,
            Input.AssociationDefinition?.Id);

        {
            // A disabled flag ends the iterator before anything is yielded, so the association is
            // skipped.
            if (!FlagOptions.IsEnabled(Include_MatterParticipatingContact, false))
                yield break;

            // The person's role comes from the association label, defaulting to an empty string
            // when the label or definition is absent.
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
        // The cache is returned unchanged as the sequence of associations.
        return Cache;
    }
}
