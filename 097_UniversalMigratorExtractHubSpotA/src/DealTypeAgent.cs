/*
 * Turns the options of the deal-type custom property into practice-area packets, one per option.
 * Hidden options become packets marked Archived, and visible ones are marked Active.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.HubSpot.Agents;

internal class DealTypeAgent : Agent<PropertyOptionJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required Common.HubSpot.Caching.DealPropertyCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object?> 
        ConvertItemAsync(PropertyOptionJson Input, QueryExtractorInputContext InputContext)
    {
        string NewId = GetDealTypeId(Input.Value);

        // Nothing is yielded for any option while the practice-area include is disabled.
        if (Include_PracticeArea.IsEnabled())
        {
            Frame<PracticeAreaPacket> Data = new()
            {
                Original =
                {
                    Status = Input.Hidden ? PacketStatus.Archived : PacketStatus.Active,
                    Id = NewId,
                    DisplayOrder = Input.DisplayOrder,
                    ReferenceCode = Input.Value.Coalesce(),
                    Subject = Input.Label.Coalesce()
                }
            };

            yield return Data.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<PropertyOptionJson> GetItemsAsync(CancellationToken Token)
    {
        // If the deal-type property is not in the cache, or its Options is null, this gives an
        // empty sequence and no packets are produced.
        return (Cache.ById.TryGetValue(CustomProperties.Deal_Type)?.Options).EmptyIfNull().ToAsyncEnumerable();
    }
}
