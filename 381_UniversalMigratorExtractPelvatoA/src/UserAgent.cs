/*
 * Turns each cached person record into a user frame when the user include flag is enabled.
 * GetItemsAsync streams records from the PersonApiQuery cache, and ConvertItemAsync maps one
 * record at a time, replacing missing text fields with empty strings.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

class UserAgent : Agent<PersonJson, Include_Any>
{

    public required Include_User Include_User
    { protected get; init; }

    public required PersonApiQuery Cache
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input, QueryExtractorInputContext InputContext)
    {
        var PacketId = Input.Id ?? string.Empty;

        // When the flag is off the record is still read but yields nothing.
        if (FlagOptions.IsEnabled(Include_User))
            yield return new UniversalMigrator.Storage.Frame<UserPacket>()
            {
                Original =
                {
                    Status = Input.IsFormerStaff ? PacketStatus.Archive : PacketStatus.Active,
                    Id = PacketId,
                    ReferenceCode = Input.Initials ?? string.Empty,
                    FullName = Input.Name ?? string.Empty,
                    Prefix = Input.Title ?? string.Empty,
                    FirstName = Input.FirstName ?? string.Empty,
                    LastName = Input.LastName ?? string.Empty,
                    Email = Input.Email ?? string.Empty,
                    Phone = new[] { Input.PhoneAreaCode, Input.PhoneNumber }.WhereIsNotBlank().JoinDash(),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.Create();
    }

    protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
