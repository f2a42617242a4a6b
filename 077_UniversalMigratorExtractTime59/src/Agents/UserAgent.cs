/*
 * Maps each user from the cached CSV query to a single user packet, emitted only when the user
 * include switch is enabled, along with the serialized source record.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Time59.Agents
{
    class UserAgent : Agent<User, Include_Any>
    {
        public required Include_User Include_User { protected get; init; }

        public required UserCsvQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
        {
            if (Include_User.IsEnabled())
            {
                string UserId = $"{Input.Id}";

                // Work phone becomes Phone and fax becomes Fax. The other fields copy across by
                // matching names, and Id is the user's Id as a string.
                yield return new Frame<UserPacket>()
                {
                    Original =
                    {
                        Id = UserId,

                        FirstName = Input.FirstName,
                        LastName = Input.LastName,
                        UserName = Input.UserName,
                        Password = Input.Password,
                        Email = Input.Email,
                        Fax = Input.Phone_Fax,
                        Phone = Input.Phone_Work
                    },
                    Source = { Content = Serialize(Input) }
                }.Create();
            }
        }

        /// <summary>
        /// The cached query is returned directly as the user sequence, and the token is unused.
        /// </summary>
        protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
