/*
 * Maps each legacy user record to a single user packet when the user include switch is on. It
 * copies name, contact and timestamp fields across and renders the numeric source id as a string.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        User Input,
        QueryExtractorInputContext InputContext)
    {
        if (Include_User.IsEnabled(false))
        {
            // A user counts as disabled whenever Disabled_At holds any value, past or future. The
            // bar number is carried over as the packet's reference code.
            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.Disabled_At is not null ? PacketStatus.Disabled : PacketStatus.Active,
                    Id = $"{Input.Id}",
                    ReferenceCode = Input.BarNumber,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Suffix = Input.Suffix,
                    Email = Input.Email,
                    Fax = Input.Fax,
                    Phone = Input.Phone,
                    Created =
                    {
                        At = Input.Created_At
                    },
                    Updated =
                    {
                        At = Input.Updated_At
                    }
                }
            }.Create();
        }
    }
}
