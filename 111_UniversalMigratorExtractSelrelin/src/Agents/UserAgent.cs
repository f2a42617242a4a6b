/*
 * Converts each user row into one user packet. IsActive maps to an active or inactive status, and
 * initials become the reference code. The work and home numbers are folded into a single phone
 * field.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// Extracts <see cref="User"/> rows into <see cref="UserPacket"/> frames.
/// </summary>
internal class UserAgent : Agent<User, Include_User>
{
    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        // Blank parts are dropped before joining, so a missing area code leaves only the number to
        // join.
        string work = new[] { Input.Phone_Work_AreaCode, Input.Phone_Work_Number }.WhereIsNotBlank().JoinDash(1);
        string home = new[] { Input.Phone_Home_AreaCode, Input.Phone_Home_Number }.WhereIsNotBlank().JoinDash(1);
        // Blank results are filtered out before Coalesce picks the phone value, with the work
        // number listed ahead of the home number.
        string phone = new[] { work, home }.WhereIsNotBlank().Coalesce();

        yield return new Frame<UserPacket>
        {
            Original =
            {
                Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                Id = $"{Input.Id}",
                ReferenceCode = Input.Initials,
                FirstName = Input.First_Name,
                MiddleName = Input.Middle_Name,
                LastName = Input.Last_Name,
                UserName = Input.UserName,
                Email = Input.Email,
                Phone = phone,
            },
        }.Create();
    }
}
