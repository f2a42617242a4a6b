/*
 * Converts each legacy user into at most one user packet: it yields a single frame when the
 * Include_User flag is enabled, otherwise nothing. The title comes from the user type cache by
 * UserTypeId, and a type missing from the cache gives an empty title. The id is the numeric id as
 * text, so 17 becomes "17".
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

/// <summary>
/// Turns one legacy user (a staff account) into a user packet, its type's name as its title.
/// </summary>
internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required UserTypeCache UserTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_User))
        {
            // Phone takes the work and mobile numbers, in that order, through WhereIsNotBlank and
            // then Coalesce.
            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Id = $"{Input.Id}",
                    Title = UserTypes.ById.TryGetValue(Input.UserTypeId)?.Subject ?? string.Empty,
                    FirstName = Input.First_Name,
                    MiddleName = Input.Middle_Name,
                    LastName = Input.Last_Name,
                    Email = Input.Email,
                    Phone = new[] { Input.Phone_Work, Input.Phone_Mobile }.WhereIsNotBlank().Coalesce(),
                    Fax = Input.Fax,
                    Created = { At = Input.Created_At },
                },
            }.Create();
        }
    }
}
