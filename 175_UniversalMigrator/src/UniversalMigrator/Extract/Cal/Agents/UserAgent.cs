/*
 * Turns Cal organisation users into user packets. GetItemsAsync returns the injected cached user
 * query. ConvertItemAsync yields at most one frame per user, and only while the Include_User flag
 * is enabled. The full name is split into first, middle and last parts by UserPacket.ParseName,
 * and the raw JSON is kept alongside the mapped values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Extract.Cal.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Cal.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    // Included content
    public required Include_User Include_User { protected get; init; }
    
    // Caches
    public required Common.Cal.Caching.OrgUserApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
    {
        string UserId = GetUserId(Input.Id);

        // With the flag off, the user yields no frames and the name is not parsed.
        if (FlagOptions.IsEnabled(Include_User))
        {
            // The name parts come back through out parameters and fill the packet's name fields.
            // The unsplit name is kept in FullName as well.
            UserPacket.ParseName(Input.Name, out string FirstName, out string MiddleName, out string LastName);

            // A null Name, UserName or Email becomes Literals.Empty in the packet.
            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Id = UserId,

                    FullName = Input.Name ?? Literals.Empty,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                        
                    UserName = Input.UserName ?? Literals.Empty,
                    Email = Input.Email ?? Literals.Empty,
                },
                    
                Source =
                {
                    Content = Serialize<UserJson>(Input),
                    View_Url = GetViewUri(Input)
                }
            }.Create();
        }
    }

    /// <summary>
    /// The cache query object serves directly as the user sequence.
    /// </summary>
    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) => Cache;
}
