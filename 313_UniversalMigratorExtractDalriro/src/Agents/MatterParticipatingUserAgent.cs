/*
 * Maps each legacy matter participating user row to one matter participating entity packet that
 * links a matter to a user. The role text is chosen from the relationship kind stored in a cached
 * role record.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents
{
    internal class MatterParticipatingUserAgent : Agent<MatterParticipatingUser, Include_Any>
    {
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        public required MatterParticipatingUserRoleCache Roles { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUser Input, QueryExtractorInputContext InputContext)
        {
            var id = GetMatterParticipatingUserId(Input.Id);

            // Nothing is yielded when this include switch is disabled.
            if (Include_MatterParticipatingUser.IsEnabled())
            {
                // Originator and Responsible map to named custom-field constants, and Billing maps
                // to the enum member's name as text. Any other relationship falls back to the raw
                // role id as text, for example id 7 becomes "7". So does a role that is missing
                // from the cache, because its lookup is null.
                var role = Roles.ById?.TryGetValue(Input.MatterUser_Role_Id)?.MatterUserRelationship switch
                {
                    MatterUserRelationship.Originator => CustomFieldDefinitionPacketNames.OriginatingAttorney,
                    MatterUserRelationship.Billing => $"{MatterUserRelationship.Billing}",
                    MatterUserRelationship.Responsible => CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    _ => $"{Input.MatterUser_Role_Id}",
                };

                // Unlike the contact agent, this yields exactly one frame and uses the id as is.
                // It sets no status, timestamps or source content.
                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = id,
                        // Referenced Packets.
                        Matter =
                        {
                            Id = GetMatterId(Input.Matter_Id),
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = GetUserId(Input.User_Id),
                            Role = role ?? UnknownRole.Initialize(),
                        },
                    },
                }.Create();
            }
        }
    }
}
