/*
 * Turns each cached matter core into migration packets: a matter packet and a responsible-attorney
 * participant packet, each emitted only when its include switch is enabled. The items are the
 * matter ids taken from the MatterCoreCache keys, and ConvertItemAsync looks each id up in that
 * same cache, so an id with no entry yields nothing. Missing text fields become empty strings
 * rather than null.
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
    internal class MatterAgent : Agent<string, Include_Any>
    {
        public required Include_Matter Include_Matter
        { protected get; init; }

        public required Include_MatterParticipatingUser Include_MatterParticipatingUser
        { protected get; init; }

        public required MatterCoreCache MatterCore
        { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(string Id, QueryExtractorInputContext InputContext)
        {
            if (MatterCore.MatterCores.TryGetValue(Id, out MatterCoreJson? Input))
            {
                PacketStatus PacketStatus = (Input.Archived ?
                    PacketStatus.Archived : PacketStatus.Normal);
                string MatterReferenceNumber = Input.FileNumber ?? string.Empty;
                string MatterDescription = Input.Description ?? string.Empty;
                string MatterTypeId = Input.Type ?? string.Empty;
                string PersonResponsibleUserId = Input.PersonResponsible ?? string.Empty;
                // The client contact is the first entry of CardList. ToList parses every entry
                // before the first is taken. With two cards, the first card's CardId is used. With
                // an empty list, FirstOrDefault gives null and the id falls back to an empty
                // string.
                string PrincipalUserId = Input.CardList
                    .Select(x => CardListJson.Parse(x))
                    .ToList()
                    .FirstOrDefault()?.CardId ?? string.Empty;

                // The matter packet carries the archive status, reference code, description,
                // client contact and practice area gathered above.
                if (Include_Matter.IsEnabled())
                {
                    Frame<MatterPacket> Matter = new Frame<MatterPacket>()
                    {
                        Original =
                        {
                            Status = PacketStatus,
                            Id = Id,
                            ReferenceCode = MatterReferenceNumber,
                            Description = MatterDescription,
                            ClientContact = { Id = PrincipalUserId },
                            PracticeArea = { Id = MatterTypeId }
                        }
                    }.Create();

                    yield return Matter;
                }

                // The responsible user id may be the empty string here, because of the fallback
                // above.
                if (Include_MatterParticipatingUser.IsEnabled())
                {
                    // This packet reuses the bare matter id as its own id.
                    // MatterOriginatingUserAgent instead combines the matter id with its role
                    // through Frame.AggregateId. Unlike the matter packet, this one is built with
                    // CreateIfValid.
                    Frame<MatterParticipatingEntityPacket> MatterParticipatingEntity = new Frame<MatterParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Id,
                            Matter = { Id = Id },
                            Participant = { Type = MigrationDbContextTables.UserPacket, Id = PersonResponsibleUserId, Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney }
                        }
                    }.CreateIfValid();

                    yield return MatterParticipatingEntity;
                }
            }
        }

        /// <summary>
        /// The items are the matter ids keyed in MatterCoreCache, wrapped as an async sequence.
        /// </summary>
        protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
        {
            return MatterCore.MatterCores.Keys.ToAsyncEnumerable();
        }
    }
}
