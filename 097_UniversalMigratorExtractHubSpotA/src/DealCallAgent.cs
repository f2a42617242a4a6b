/*
 * Turns cached deal-to-call association values into communication-related-entity packets, each
 * linking a call to the matter built from its deal. The cache is the item source, and each value
 * yields at most one packet, only when Include_CommunicationRelatedMatter is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using Match = System.Text.RegularExpressions.Match;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealCallAgent : Agent<
    AssociationValueJson,
    Include_Any>
{
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    public required DealCallAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        var fromObjectId = GetDealId(Input.FromObjectId);
        var toObjectId = GetCallId(Input.ToObjectId);
        // Combines the deal id, the call id and the association definition id. The definition id
        // may be null.
        var id = Frame.AggregateId(fromObjectId, toObjectId, Input.AssociationDefinition?.Id);

        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            var communicationRelatedEntity = new Frame<CommunicationRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    Communication =
                    {
                        Id = toObjectId
                    },
                    RelatedTo = PolymorphicIds.From(fromObjectId, MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();

            yield return communicationRelatedEntity;
        }
    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(
        CancellationToken Token) =>
        Cache;
}
