/*
 * Turns Keap user records from the cache into one user frame each, copying id, status, names,
 * email and timestamps and keeping the serialized record as source content.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Keap.Agents
{
    internal class UserAgent : Agent<UserJson, global::UniversalMigrator.Agents.Include_User>
    {
        /// <summary>
        /// Must be set when the agent is created, because it is the only place items are read from.
        /// </summary>
        public required JsonCache<UserJson> Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
        {
            var keap_user = Input;
            var qbde_user = new Frame<UserPacket>();

            // String.
            var id = $"{keap_user.Id}";

            // Only Inactive becomes Deleted. Every other status value becomes Active.
            qbde_user.Original.Status = keap_user.Status == UserJsonStatus.Inactive ? PacketStatus.Deleted : PacketStatus.Active;

            qbde_user.Original.Id = id;

            qbde_user.Original.FirstName = Input.Given_Name.Coalesce();
            qbde_user.Original.MiddleName = Input.Middle_Name.Coalesce();
            qbde_user.Original.LastName = Input.Family_Name.Coalesce();
            // A missing email is stored as an empty string rather than null.
            qbde_user.Original.Email = Input.Email_Address ?? string.Empty;

            qbde_user.Original.Created.At = keap_user.Date_Created;
            qbde_user.Original.Updated.At = keap_user.Last_Updated;

            // The whole input record is serialized alongside the mapped fields.
            qbde_user.Source.Content = Serialize(keap_user);

            var frame = qbde_user.Create();

            yield return frame; 

            yield break;
        }

        protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
        {
            // The cache is returned directly as the async item sequence.
            return Cache;
        }
    }
}
