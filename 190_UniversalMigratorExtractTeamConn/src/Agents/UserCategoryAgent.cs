/*
 * Turns each legacy UserCategory into a user-category packet carrying its reference code, subject
 * and description, plus the serialized raw record. The packet is stamped with metadata in the
 * target time zone. Nothing is emitted when the user-category include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
    {
        // This id is what UserCategoryParticipatingUserAgent rebuilds from UserCategoryId, so the
        // two packets link.
        string Id = GetUserCategoryId(Input.Id);

        if (Include_UserCategory.IsEnabled())
        {
            yield return new Frame<UserCategoryPacket>
            {
                Original =
                {
                    Id            = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject       = Input.Subject,
                    Description   = Input.Description
                },

                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
