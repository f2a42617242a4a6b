/*
 * Expands each rate class group from RateClassAssignedToContactApiQuery into one packet per
 * assigned contact card. Each packet links the rate class to that contact. Card GUIDs are resolved
 * to card ids through the demoted-card lookup before they are stored as polymorphic contact
 * references.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class RateClassAssignedToContactAgent : Agent<RateClassAssignedToContactResponseJson, Include_Any>
{
    public required Include_RateClassAssignedToContact Include_RateClassAssignedToContact { protected get; init; }

    public required RateClassAssignedToContactApiQuery Cache { protected get; init; }

    public required DemotedCardCache_ByCardId DemotedCards { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClassAssignedToContactResponseJson Group, QueryExtractorInputContext InputContext)
    {
        var RateClassId = GetRateClassId(Group.RateClassId);

        string AssignedToEntityType = MigrationDbContextTables.ContactPacket;

        if (Include_RateClassAssignedToContact.IsEnabled())
        {
            // A group whose contact list is null yields no packets instead of failing.
            foreach (var RateClassAssignedToContactJson in Group.RateClassAssignedToContacts.EmptyIfNull())
            {
                var CardId = GetCardId(RateClassAssignedToContactJson.CardGuid, DemotedCards);

                // The packet id is built from the raw CardGuid rather than the resolved CardId.
                // Two GUIDs that resolve to the same card therefore still get distinct packet ids.
                yield return new Frame<RateClassAssignedToEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(RateClassId, AssignedToEntityType, RateClassAssignedToContactJson.CardGuid),
                        RateClass =
                        {
                            Id = RateClassId,
                        },
                        AssignedTo = PolymorphicIds.From(CardId, AssignedToEntityType),
                    },
                    Source =
                    {
                        Content = Serialize(RateClassAssignedToContactJson),
                    },
                }.Create();
            }
        }

    }

    /// <summary>
    /// The query object is itself the async sequence of groups, so it is returned directly.
    /// </summary>
    protected override IAsyncEnumerable<RateClassAssignedToContactResponseJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
