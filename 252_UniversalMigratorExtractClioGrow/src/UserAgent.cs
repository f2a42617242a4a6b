/*
 * Turns each user record from the ClioGrow user query into at most one user packet frame, in the
 * same shape as the tag agent. The injected query serves directly as the item stream, and each
 * item is converted only when user inclusion is enabled.
 */
using System.Collections.Generic;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Attributes;
using UniversalMigrator.Common.ClioGrow.Caching;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Extract.ClioGrow.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init;}

    public required UserApiQuery Cache { protected get; init;}

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
    {
        string id = $"{Input.Id}";

        if (Include_User.IsEnabled())
        {
            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.Deactivated ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = id,
                    ReferenceCode = Input.Initials ?? nameof(Input.Initials),
                    FullName = Input.Full_Name ?? nameof(Input.Full_Name),
                    FirstName = Input.First_Name ?? nameof(Input.First_Name),
                    LastName = Input.Last_Name ?? nameof(Input.Last_Name),
                    UserName = Input.Email ?? nameof(Input.Email),
                    Email = Input.Email ?? nameof(Input.Email),
                    Created =
                    {
                        At = Input.Created_At
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) => Cache;

}
