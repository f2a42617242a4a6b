/*
 * Turns each cached deal-to-email association into a communication-related-entity record that
 * links the email to its deal as a matter. The cache is the input sequence, and each association
 * yields at most one frame, gated by the related-matter include flag.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealEmailAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required DealEmailAssociationValueCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        AssociationValueJson Input,
        QueryExtractorInputContext InputContext)
    {
        var MatterId = GetDealId(Input.FromObjectId);
        var EmailId = GetEmailId(Input.ToObjectId);
        // The id combines the mapped deal id, the mapped email id and the association definition
        // id, which may be null.
        var CommunicationId = Frame.AggregateId(MatterId, EmailId, Input.AssociationDefinition?.Id);

        {
            // When the flag is off, the iterator stops and this association yields nothing.
            if (!FlagOptions.IsEnabled(Include_CommunicationRelatedMatter, false))
                yield break;

            // RelatedTo is a polymorphic reference that pairs the deal id with the MatterPacket
            // table, so the email is tied to a matter.
            yield return new Frame<CommunicationRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = CommunicationId,
                        Communication = { Id = EmailId },
                        RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                    }
                }.CreateIfValid()!;
        }
    }

    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(
        CancellationToken Token)
    {
        // The cache is handed back directly as the items to convert.
        return Cache;
    }
}
