/*
 * Converts each legacy UserCategory record into one UserCategoryPacket frame, yielded only when
 * the Include_UserCategory switch is enabled.
 */
namespace UniversalMigrator.Extract.ObleLin.Agents;

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
    public required Include_UserCategory Include_UserCategory
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
    {
        // UserAgent applies the same conversion to EmployeeTypeId, so its user-category links
        // resolve to this packet's id.
        string UserCategoryId = GetUserCategoryId(Input.Id);

        if (Include_UserCategory.IsEnabled(false))
        {
            var Frame =
                new Frame<UserCategoryPacket>()
                    ._(x => x.Original, x =>
                    {
                        x.Id = UserCategoryId;
                        x.ReferenceCode = Input.ReferenceCode;
                        x.Description = Input.Description;
                        // The creation time is tagged with the configured TargetTimeZone, read
                        // through its Value.
                        x.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
                    })
                    .Create();
            yield return Frame;
        }
    }
}
