/*
 * Turns each legacy UserGroup into one user-category packet holding its id and subject, when the
 * include flag allows it.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using Strings = UniversalMigrator.Extract.BelriNix.Legacy.Strings;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class UserCategoryAgent : Agent<UserGroup, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserGroup Input, QueryExtractorInputContext InputContext)
    {
        // A null Id becomes the default, the same fallback UserAgent uses for user ids.
        string id = Input.Id ?? Strings.Default();

        if (FlagOptions.IsEnabled(Include_UserCategory))
        {
            yield return new Storage.Frame<Storage.UserCategoryPacket>
            {
                Original = new()
                {
                    Id = id,
                    Subject = Input.Subject,
                },
            }.Create();
        }
    }
}
