/*
 * Turns one legacy matter participant row into up to two participation packets, one for its
 * contact and one for its user. Each packet is produced only when its own include switch is on.
 * Both candidates share the row id, the matter id and the role, and differ only in participant
 * type and participant id.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.BelriNix.Agents
{
    #region Agents

    class MatterParticipantAgent : Agent<MatterParticipant, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        /// <summary>
        /// Picklist items looked up by id, used to turn the row's role id into its subject text.
        /// </summary>
        public required PicklistItemCache Roles { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
            MatterParticipant Input,
            QueryExtractorInputContext InputContext
        )
        {
            // The participant type is folded into the packet id. A row that emits both a contact
            // packet and a user packet therefore yields two distinct ids rather than one repeated
            // id.
            foreach (var (IsEnabled, Id, MatterId, RoleId, ParticipantType, ParticipantId) in new (bool, string?, string?, string?, string, string?)[]
            {
                (
                    Include_MatterParticipatingContact.IsEnabled(),
                    Input.Id,
                    Input.MatterId,
                    Input.RoleId,
                    MigrationDbContextTables.ContactPacket,
                    Input.ContactId
                ),
                (
                    Include_MatterParticipatingUser.IsEnabled(),
                    Input.Id,
                    Input.MatterId,
                    Input.RoleId,
                    MigrationDbContextTables.UserPacket,
                    Input.UserId
                ),
            })
                if (IsEnabled)
                {
                    // The role comes from the picklist cache, keyed by Input.RoleId. When no item
                    // is found, the role becomes Undefined.String.
                    var RoleSubject = Roles.ById.TryGetValue(Input.RoleId)?.Subject;

                    var Result = new Frame<MatterParticipatingEntityPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, ParticipantType),
                            Matter =
                            {
                                Id = MatterId,
                            },
                            Participant =
                            {
                                Type = ParticipantType,
                                Id = ParticipantId,
                                Role = RoleSubject ?? Undefined.String,
                            },
                        },
                    }.CreateIfValid();

                    yield return Result;
                }
        }
    }

    #endregion
}
