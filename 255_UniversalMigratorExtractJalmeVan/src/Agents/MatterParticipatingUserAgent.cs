/*
 * Turns each legacy matter participating user record into a frame that links a matter to a user
 * participant with a role. Ids for the link, the matter and the user come from the agent's Get
 * helpers. The legacy role is mapped onto a role name, and the raw record content is serialized
 * into the frame's source. A frame is yielded only when the include setting is enabled and
 * CreateIfValid returns a non-null result; otherwise the record produces nothing.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
    internal class MatterParticipatingUserAgent: Agent<MatterParticipatingUser, Include_Any>
    {
        /// <summary>
        /// Required init setting, so it must be supplied when the agent is built; it alone decides
        /// whether this agent emits anything.
        /// </summary>
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingUser Input, QueryExtractorInputContext InputContext)
        {
            var MatterParticipatingUserId = GetMatterParticipatingUserId(Input.Id);
            var MatterId              = GetMatterId             (Input.Matter_Id  );
            
            if (Include_MatterParticipatingUser.IsEnabled())
            {
                // Unknown, Attorney and ManagingAttorney all become ResponsibleAttorney,
                // LegalAssistant and Paralegal become Paralegal, and Partner becomes
                // OriginatingAttorney; any other value falls through to the enum's interpolated
                // text.
                string Role =
                    Input.Role switch
                    {
                        MatterParticipatingUserRole.Unknown            => CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                        MatterParticipatingUserRole.Attorney           => CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                        MatterParticipatingUserRole.ManagingAttorney   => CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                        MatterParticipatingUserRole.LegalAssistant     => CustomFieldDefinitionPacketNames.Paralegal,
                        MatterParticipatingUserRole.Paralegal          => CustomFieldDefinitionPacketNames.Paralegal,
                        MatterParticipatingUserRole.Partner            => CustomFieldDefinitionPacketNames.OriginatingAttorney,
                        _                                              => $"{Input.Role}"
                    };

                var MatterParticipatingUser = new global::UniversalMigrator.Storage.Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                        {
                            Id               = MatterParticipatingUserId,
                            Matter           = { Id   = MatterId   },
                            Participant      =
                                {
                                    Type = MigrationDbContextTables.UserPacket,
                                    Id   = GetUserId(Input.UserId),
                                    Role = Role
                                }
                        },
                    Source = { Content = SerializeToString(Input.Raw_Content) }
                };
                if (MatterParticipatingUser.CreateIfValid() is { } it)
                {
                    yield return it;
                }
            }
        }
    }
}
