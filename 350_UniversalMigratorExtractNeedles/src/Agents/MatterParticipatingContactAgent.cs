/*
 * Expands each cached matter-contact link into one MatterParticipatingEntityPacket per distinct
 * role. Items come from the injected cache, and conversion happens only when the
 * participating-contact include option is enabled. The role set merges the link's role and
 * relationship type case-insensitively, adds the client role for client links, and falls back to a
 * none role when nothing remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents
{
    internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

        /// <summary>
        /// Source of every item this agent converts; GetItemsAsync streams its Values.
        /// </summary>
        public required MatterParticipatingContactCache Cache { protected get; init; }

        protected override IAsyncEnumerable<MatterParticipatingContact> GetItemsAsync(CancellationToken Token) =>
            Cache.Values.ToAsyncEnumerable();

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input,
            QueryExtractorInputContext InputContext)
        {
            if (Include_MatterParticipatingContact.IsEnabled())
            {
                var contactId = GetContactId(Input.ContactId);
                string containingTableName = MigrationDbContextTables.ContactPacket;
                var matterId = GetMatterId(Input.MatterId);

                // The set ignores case, so a Role of "Attorney" and a RelationshipType of
                // "attorney" collapse into one entry and produce one packet.
                var roles = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
                {
                    Input.Role,
                    Input.RelationshipType
                };

                // Either source field may be null. Nulls are removed before the empty check, so a
                // link with neither value still ends up with the default role.
                roles.RemoveWhere(role => role == null);

                if (Input.IsClient)
                {
                    // The client marker comes from the custom-field definition names. Because the
                    // set ignores case, it is not added twice if the role text already matches it.
                    roles.Add(CustomFieldDefinitionPacketNames.Client);
                }

                // Add default participating role if the packet has no roles
                if (roles.IsEmpty())
                {
                    roles.Add(ParticipatingEntityRoles.None);
                }

                foreach (var role in roles)
                {
                    // The role is part of the aggregate id, so each role packet for the same link
                    // gets its own id. The three parts of the composite Input.Id come first.
                    var id = Frame.AggregateId(Input.Id.Item1.ToString(), Input.Id.Item2.ToString(), Input.Id.Item3.ToString(), role);

                    // Participant Type is the contact packet table name, which tells readers of
                    // this packet that the participant id is a contact id.
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = id,
                            Matter =
                            {
                                Id = matterId
                            },
                            Participant =
                            {
                                Type = containingTableName,
                                Id = contactId,
                                Role = role,
                            },
                        }
                    }.Create();
                }
            }
        }
    }
}
