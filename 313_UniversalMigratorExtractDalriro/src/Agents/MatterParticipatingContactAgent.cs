/*
 * Turns each legacy matter participating contact row into matter participating entity packets that
 * link a matter to a contact party. The contact can carry up to two relationship roles, which are
 * looked up in two separate caches. One frame is produced per role that has a non-empty
 * description. An input with no usable role therefore produces no output. Each frame carries its
 * status, the audit times and users, and the serialized source row.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents
{
    internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

        public required RelationshipTypes_1Cache Cache_1 { protected get; init; }

        public required RelationshipTypes_2Cache Cache_2 { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
        {
            var id = GetMatterParticipatingContactId(Input.Id);

            // When this include switch is off, the input yields nothing at all.
            if (Include_MatterParticipatingContact.IsEnabled())
            {
                // Soft-deleted rows are still emitted, only with a Deleted status.
                var status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active;

                // The null-conditional lookups give a null role when a cache has no map or no
                // entry for the id. The list of both roles is then filtered with
                // WhereIsNotNullOrEmpty, so an input yields zero, one or two frames.
                var role_1 = Cache_1.ById?.TryGetValue(Input.Role_Id_1)?.Description;
                var role_2 = Cache_2.ById?.TryGetValue(Input.Role_Id_2)?.Description;
                foreach (var role in new[]
                {
                    role_1,
                    role_2
                }.WhereIsNotNullOrEmpty())
                {
                    // The packet Id aggregates the contact id with the role text, so each role
                    // gets its own Id. A contact with both roles yields two frames that differ
                    // only in Id and Role. Both timestamps are shifted to the target time zone.
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Status = status,
                            Id = Frame.AggregateId([ id, role ]),
                            // Referenced Packets.
                            Matter =
                            {
                                Id = GetMatterId(Input.Matter_Id),
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = GetPartyId(Input.Party_Id),
                                Role = role ?? UnknownRole.Initialize(),
                            },
                            Created =
                            {
                                At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                                By = PolymorphicIds.FromUser(GetUserId(Input.Created_By_Id)),
                            },
                            Updated =
                            {
                                At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                                By = PolymorphicIds.FromUser(GetUserId(Input.Updated_By_Id)),
                            },
                        },
                        // Metadata.
                        Source =
                        {
                            Content = SerializeToString(Input),
                        },
                    }.Create();
                }
            }
        }
    }
}
