/*
 * Turns each user-to-group membership record from the cached group query into a packet that lists
 * the user as a participant of the group's user category. GetItemsAsync gives the base agent the
 * query as its item stream. ConvertItemAsync then maps one record at a time, and it yields a
 * packet only when the participating-user include option is enabled.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents
{
    internal class UserGroupAgent : Agent<UserGroupJson, Include_Any>
    {

        public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
        public required UserGroupApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(UserGroupJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
        {
            // The key is built from both the user id and the group id, so each membership pair
            // gets its own id.
            var id = Frame.AggregateId([Input.UserId, Input.GroupId]);
            // When the option is off, the iterator ends without yielding, so the record produces
            // no output.
            if (Include_UserCategoryParticipatingUser.IsEnabled())
            {
                // A null GroupId becomes an empty category id. The raw record is serialized as the
                // source content, and the view link points at user management.
                var item = new Frame<UserCategoryParticipatingEntityPacket>
                {
                    Original =
                        {
                            Id =
                                id,
                            UserCategory =
                                {
                                    Id = Input.GroupId ?? "",
                                },
                            Participant =
                                {
                                    Type = MigrationDbContextTables.UserPacket,
                                    Id = GetUserId(Input.UserId),
                                },
                        },
                    Source =
                        {
					        Content =
                                SerializeToString(Input),
                            View_Url =
						        Context.ApiClient.GetUserManagementUri(),
                        },
                }.Create();
                yield return item;
            }


        }

        /// <summary>
        /// The injected query object is itself the asynchronous sequence of membership records.
        /// </summary>
        protected override IAsyncEnumerable<UserGroupJson> GetItemsAsync(CancellationToken Token) => Cache;
    }

}
