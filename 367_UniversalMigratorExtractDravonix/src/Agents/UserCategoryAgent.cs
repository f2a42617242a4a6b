/*
 * Maps each legacy user category to one user category packet. The packet carries the category's
 * string id, its display number as the reference code, and its subject, and is emitted only when
 * the user category include is enabled.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Extract.Dravonix.Agents;

[Common.KeepTypeName]
internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
    {
        var userCategoryId = $"{Input.Id}";

        #region "UserCategory"

        // There is only this one section, so when the include is disabled a row yields nothing at
        // all.
        if (Include_UserCategory.IsEnabled())
            yield return new Frame<UserCategoryPacket>
                {
                    Original =
                    {
                        Id = userCategoryId,
                        ReferenceCode = Input.DisplayNumber,
                        Subject = Input.Subject
                    }
                }
                .Create();

        #endregion
    }
}
