/*
 * Emits one user record per cached owner, keyed by the converted owner id and carrying the owner's
 * serialized JSON as source content. The owner cache is returned directly as the item sequence,
 * and each owner is turned into one frame.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents
{
    using OutputPacket = UserPacket;
    using InputValue = OwnerJson;
    
    internal class OwnerAgent : Agent<InputValue, Include_User>
    {
        public required OwnerDataCache Cache { init; protected get; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(InputValue Input, QueryExtractorInputContext InputContext)
        {
            string RecordId = GetOwnerId(Input.Id);
            
            Frame<OutputPacket> Result = new Frame<OutputPacket>()
            {
                Original =
                {
                    Id = RecordId,

                    FirstName = Input.FirstName ?? string.Empty,
                    LastName = Input.LastName ?? string.Empty,
                    Email = Input.Email ?? string.Empty
                },
                Source = { Content = Serialize(Input) }
            }.Create();

            yield return Result;
        }
        
        [ItemNotNull]
        protected override IAsyncEnumerable<InputValue> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
