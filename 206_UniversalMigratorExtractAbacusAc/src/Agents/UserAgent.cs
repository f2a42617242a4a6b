/*
 * Maps each legacy user to a user packet, setting active or inactive status from the source flag
 * and keeping the name parts along with a joined full name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class UserAgent : Agent<User, Include_User>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        yield return new UserPacket
            {
                Status = Input.IsActive
                    ? PacketStatus.Active
                    : PacketStatus.Inactive,
                Id = Input.Id,
                FullName = UserPacket.JoinName(Input.FirstName, Input.MiddleName, Input.LastName),
                FirstName = Input.FirstName,
                MiddleName = Input.MiddleName,
                LastName = Input.LastName
            }
            .Create();
    }
}
