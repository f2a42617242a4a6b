/*
 * Maps a legacy User record field by field onto a UserPacket frame, copying name, login, email,
 * phone and title. It yields that frame only when the Include_User flag is enabled; otherwise the
 * record produces nothing.
 */
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        // The packet id is produced by GetUserId from the source Id.
        var NewPacketId = GetUserId(Input.Id);

        if (FlagOptions.IsEnabled(Include_User))
        {
            // The password is copied as read from the source, and PhoneNumber fills the packet's
            // Phone field.
            var rsp = new Frame<UserPacket>()
            {
                Original =
                {
                    Id = NewPacketId,
                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    LastName = Input.LastName,
                    UserName = Input.UserName,
                    Password = Input.Password,
                    Email = Input.Email,
                    Phone = Input.PhoneNumber,
                    Title = Input.Title,
                }
            }.Create();
            yield return rsp;
        }
    }
}
