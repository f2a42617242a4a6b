/*
 * Turns matter participants into matter-participating-entity packets that name a contact as the
 * participant. Items come from the in-memory participant cache and not from a query, and only
 * LegalEntity participants are kept. For each participant, the role text is resolved from two
 * picklist caches. The participant id is built from ParticipantId and the promoted-company lookup.
 * Nothing is yielded while the include switch for this packet is off.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Extractors;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    internal class MatterParticipatingContactAgent : Agent<MatterParticipant, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

        /// <summary>
        /// Cache is read by GetItemsAsync through SafeValues, filtered to LegalEntity participants.
        /// </summary>
        public required MatterParticipantCache Cache { protected get; init; }
        public required PicklistItem1Cache GroupItems { protected get; init; }
        public required PicklistItem2Cache GroupItemChildren { protected get; init; }
        public required LegalEntity_PromotedTo_Company PromotedContacts { protected get; init; }

        /// <inheritdoc />
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipant Input, QueryExtractorInputContext InputContext)
        {
            // Unlike the note agent, the packet id here is the plain text of the source Id, with
            // no table prefix.
            string Id2 = $"{Input.Id}";

            if (Include_MatterParticipatingContact.IsEnabled())
            {
                // GetRole receives both picklist caches together with the parent and child role
                // ids, so the role can draw on both levels.
                string Role = GetRole(GroupItems, GroupItemChildren, Input.GroupItemRoleId, Input.GroupItemChildRoleId);

                Frame<MatterParticipatingEntityPacket> Add = new();
                Add.Original.Id = Id2;
                Add.Original.Matter.Id = $"{Input.MatterId}";
                // The participant type is always the contact packet table, even though the source
                // rows are legal entities.
                Add.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                // The contact id depends on PromotedContacts as well as ParticipantId, so the same
                // participant can map differently depending on that lookup.
                Add.Original.Participant.Id = LegalEntityContactId(Input.ParticipantId, PromotedContacts);
                Add.Original.Participant.Role = Role;

                Add.Original.Created.At = GetCreatedAt(Input);
                Add.Original.Created.By = PolymorphicIds.FromUser(GetCreatedBy(Input));
                Add.Original.Updated.At = GetUpdatedAt(Input);
                Add.Original.Updated.By = PolymorphicIds.FromUser(GetUpdatedBy(Input));

                yield return Add.Create();
            }
        }

        /// <inheritdoc />
        protected override IAsyncEnumerable<MatterParticipant> GetItemsAsync(CancellationToken Token)
            => Cache.SafeValues.Where(x => x.ParticipantType == MatterParticipantType.LegalEntity).ToAsyncEnumerable();
    }
}
