/*
 * Turns parsed user CSV rows into user packets. When the user include is enabled, GetItemsAsync
 * walks every cached UserCsv, splits its display name into first, middle and last parts, and
 * yields one packet per row, created through Frame<UserPacket>. ConvertItemAsync passes each input
 * straight through as its only output, so items reach the pipeline as GetItemsAsync produced them.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    internal class UserAgent : Agent<object, Include_Any>
    {
        public required Include_User Include_User { protected get; init; }

        public required UserCsvCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            object Input,
            QueryExtractorInputContext InputContext)
        {
            yield return Input;
        }

        protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
        {
            // When the include is off, the sequence is empty and the cache is not read here.
            if (Include_User.IsEnabled())
            {
                foreach (var user in Cache.Values)
                {
                    var name = user.User_FullName;
                    UserPacket.ParseName(
                        name,
                        out string first,
                        out string middle,
                        out string last);

                    // No row is skipped: User_Enabled true gives Status Active and false gives
                    // Deleted, so a disabled user still yields a packet. FullName keeps the
                    // unsplit name alongside the parsed parts.
                    var packet = new Frame<UserPacket>
                    {
                        Original =
                        {
                            Status = user.User_Enabled
                                ? PacketStatus.Active
                                : PacketStatus.Deleted,

                            Id = user.User_Id,
                            FullName = name,
                            FirstName = first,
                            MiddleName = middle,
                            LastName = last,
                            Email = user.User_Email
                        }
                    }.Create();

                    yield return packet;
                }
            }
        }
    }
}
