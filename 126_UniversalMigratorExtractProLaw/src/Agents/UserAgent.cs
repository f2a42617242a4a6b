/*
 * Turns each legacy user record into up to two packets, each gated by its own include switch: a
 * user packet with name and contact fields, and a participation packet linking that user to its
 * category. Both packets reuse the record's Id. The category reference is the raw category text,
 * which is also what the category agent uses as each category packet's Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    public required UserCache Users { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        if (Include_User.IsEnabled())
        {
            // An inactive user is still emitted, only marked Invalid instead of Valid; the user's
            // initials become the reference code.
            var User = new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Valid : PacketStatus.Invalid,
                    Id = Input.Id,
                    ReferenceCode = Input.Initials,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    UserName = Input.UserName,
                    Email = Input.EmailAddress,
                    Fax = Input.FaxNumber,
                    Phone = Input.PhoneNumber,
                    Title = Input.Title
                }
            }.Create();

            yield return User;
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            // The participant is named by table type plus the user's own Id, so the link points at
            // the user packet built above.
            var UserCategoryUse = new Frame<UserCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Input.Id,
                    UserCategory = { Id = Input.UserCategory },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Input.Id
                    }
                }
            }.Create();

            yield return UserCategoryUse;
        }
    }
}
