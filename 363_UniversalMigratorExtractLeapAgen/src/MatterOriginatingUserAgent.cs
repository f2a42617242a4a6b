/*
 * Emits one originating-attorney participant packet for each discovered matter that has a
 * non-blank CreditUserId, linking the matter to that credit user. The packet id combines the
 * matter id with the originating-attorney role through Frame.AggregateId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Leap.Agents
{
    internal class MatterOriginatingUserAgent : Agent<MatterSearchJson, Include_MatterParticipatingUser>
    {
        public required MatterDiscoverCache MatterDiscover
        { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterSearchJson Input, QueryExtractorInputContext InputContext)
        {
            var MatterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Input.MatterId, CustomFieldDefinitionPacketNames.OriginatingAttorney),
                    Matter = { Id = Input.MatterId },
                    Participant = { Type = MigrationDbContextTables.UserPacket, Id = Input.CreditUserId, Role = CustomFieldDefinitionPacketNames.OriginatingAttorney }
                }
            }.Create();

            yield return MatterParticipatingEntity;
        }

        protected override IAsyncEnumerable<MatterSearchJson> GetItemsAsync(CancellationToken Token)
        {
            // Matters with a blank CreditUserId are filtered out here. This is why
            // ConvertItemAsync can use CreditUserId without checking it.
            return MatterDiscover.Matters.Values.Where(x => x.CreditUserId.IsNotBlank()).ToAsyncEnumerable();
        }
    }
}
