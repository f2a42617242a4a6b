/*
 * Converts each user record from the user API query into up to two packets: a user packet and a
 * record that places the user in a user category through its role. Each packet has its own include
 * flag, so a user may yield both, either or neither. The Id is computed once and shared by the
 * user packet, the category record's own Id and its participant Id, which ties the two packets
 * together.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

internal class UserAgent : Agent<UserResponseJsonUser, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    public required UserApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserResponseJsonUser Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string Id = GetUserId(Input.Id);
        // The participant type is the user packet table name, which marks the participant in the
        // category record as a user.
        string Participant_Type = MigrationDbContextTables.UserPacket;

        if (Include_User.IsEnabled())
        {
            // Deleted outranks active: Is_Deleted 1 with Is_Active 1 gives Deleted, and Is_Deleted
            // 0 with Is_Active 0 gives Inactive. User_Name fills both ReferenceCode and UserName,
            // and null text fields become empty strings.
            Frame<UserPacket> User = new Frame<UserPacket>()
            {
                Original =
                {
                    Status = Input.Is_Deleted > 0
                        ? PacketStatus.Deleted
                        : Input.Is_Active > 0
                        ? PacketStatus.Active
                        : PacketStatus.Inactive,
                    Id = Id,
                    ReferenceCode = Input.User_Name ?? string.Empty,
                    FirstName = Input.First_Name ?? string.Empty,
                    MiddleName = Input.Middle_Name ?? string.Empty,
                    LastName = Input.Last_Name ?? string.Empty,
                    UserName = Input.User_Name ?? string.Empty,
                    Email = Input.Email ?? string.Empty,
                    Phone = Input.Phone_Number ?? string.Empty,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();

            yield return User;
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            // The category Id comes from the user's role Id through GetUserRoleId. Unlike the user
            // packet, no Source content or view link is set here.
            Frame<UserCategoryParticipatingEntityPacket> User_Category_Participating_User = new Frame<UserCategoryParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Id,
                    UserCategory =
                    {
                        Id = GetUserRoleId(Input.User_Role_Id),
                    },
                    Participant =
                    {
                        Type = Participant_Type,
                        Id = Id,
                    },
                },
            }.Create();

            yield return User_Category_Participating_User;
        }
    }

    /// <summary>
    /// The query object is handed over directly as the item source.
    /// </summary>
    protected override IAsyncEnumerable<UserResponseJsonUser> GetItemsAsync(CancellationToken Token) => Cache;
}
