/*
 * Builds matter-to-contact participation frames for the projects held in the shared project cache.
 * GetItemsAsync supplies those projects, and ConvertItemAsync lists each project's participating
 * contacts through the API client. It yields one frame per contact, linking the contact's person
 * to the project as a matter.
 */
using Bramedex;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents
{
    internal class MatterParticipatingContactAgent : Agent<ProjectReportItemJson, Include_MatterParticipatingContact>
    {
        public required ProjectIdApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectReportItemJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {
            long ProjectId = Group.Id;

            foreach (MatterParticipatingContactJson Contact in await AgentContext.ApiClient.ParticipatingContact.ListAsync(ProjectId).DefaultAwait())
            {
                // The role is the first non-blank of FieldName and Role, so FieldName " " with
                // Role "Witness" gives "Witness".
                string Role = new string?[]
                {
                    Contact.FieldName,
                    Contact.Role
                }.WhereIsNotBlank().Coalesce();

                // A contact without an Id gets a UUID.Next value. A contact without a Person gets
                // an empty participant id, because interpolating null yields an empty string.
                Frame<MatterParticipatingEntityPacket> Assignment = new()
                {
                    Original =
                    {
                        Id = Contact.Id ?? UUID.Next(),
                        Matter = { Id = $"{ProjectId}" },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = $"{Contact.Person?.Id}",
                            Role = Role
                        }
                    },
                    Source =
                    {
                        Content = Serialize(Contact),
                        View_Url = GetViewUrl(Contact)
                    }
                };

                yield return Assignment.CreateIfValid();
            }
        }

        /// <summary>
        /// The cache itself is the async stream of projects to convert.
        /// </summary>
        protected override IAsyncEnumerable<ProjectReportItemJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
