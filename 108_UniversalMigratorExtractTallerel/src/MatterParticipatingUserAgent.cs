/*
 * Builds matter-to-user participation frames for the projects held in the shared project cache.
 * For each project, ConvertItemAsync lists the participating users through the API client and
 * works out a role list for each user. It then yields one frame per user and role, each carrying
 * an id aggregated from the matter, user and role.
 */
using Bramedex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents
{
    internal class MatterParticipatingUserAgent : Agent<ProjectReportItemJson, Include_MatterParticipatingUser>
    {
        public required ProjectIdApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectReportItemJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {
            long ProjectId = Group.Id;
            string MatterId = $"{ProjectId}";

            // A null user list is treated as empty, so that project yields no frames.
            foreach (MatterParticipatingUserJson Participant in (await AgentContext.ApiClient.ParticipatingUser.ListAsync(Group.Id).DefaultAwait()).EmptyIfNull())
            {
                // A project-owner tag adds the ResponsibleAttorney role, and blank names are then
                // dropped. For example, tags "Paralegal" and "" with an owner flag become
                // "Paralegal" and ResponsibleAttorney, giving two frames.
                List<string> Roles = [.. Participant.TagRoles.EmptyIfNull().Select(x => x.Name.Coalesce())];

                if (Participant.TagRoles.EmptyIfNull().Any(x => x.IsProjectOwner))
                    Roles.Add(CustomFieldDefinitionPacketNames.ResponsibleAttorney);

                Roles = [.. Roles.WhereIsNotBlank()];

                // A user left with no roles still gets one frame, with a UUID.Next value used as
                // the role.
                if (Roles.IsEmpty())
                    Roles.Add(UUID.Next());

                foreach (string Role in Roles)
                {
                    string UserId = $"{Participant.Id}";

                    // The view URL points at the project (Group), not at the participant.
                    Frame<MatterParticipatingEntityPacket> Assignment = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MatterId, UserId, Role),
                            Matter = { Id = MatterId },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = UserId,
                                Role = Role
                            }
                        },
                        Source =
                        {
                            Content = Serialize(Participant),
                            View_Url = GetViewUrl(Group)
                        }
                    };

                    yield return Assignment.CreateIfValid();
                }
            }
        }

        protected override IAsyncEnumerable<ProjectReportItemJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
