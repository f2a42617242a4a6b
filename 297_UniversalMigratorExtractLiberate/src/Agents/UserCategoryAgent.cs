/*
 * Turns a legacy UserCategory record into a UserCategoryPacket carrying its subject and
 * description. The packet is emitted only when the Include_UserCategory flag is enabled.
 */
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
    {
        // Unlike the other agents here, the id is just the source Id formatted as a string, with
        // no Get…Id helper applied.
        var NewPacketId = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_UserCategory))
        {
            var rsp = new Frame<UserCategoryPacket>()
            {
                Original =
                {
                    Id = NewPacketId,
                    Subject = Input.Subject,
                    Description = Input.Description,
                }
            }.Create();
            yield return rsp;
        }
    }
}
