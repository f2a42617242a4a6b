/*
 * Turns each legacy UserCategory row into at most one UserCategoryPacket frame on an async stream,
 * gated by Include_UserCategory. Next to the mapped reference code, subject, description, status
 * and time-zone-adjusted timestamps, the frame's Source keeps a serialized string of the whole
 * input row.
 */
using System.Collections.Generic;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;


internal class UserCategoryAgent : Agent<UserCategory, Include_Any>
{
    public required Include_UserCategory Include_UserCategory
    {
        protected get;
        init;
    }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategory Input, QueryExtractorInputContext InputContext)
    {
        // Derived by GetUserCategoryId, which UserCategoryRelatedUserAgent also applies to its
        // Category_Id when building links.
        var id = GetUserCategoryId(Input.Id);


        if (Include_UserCategory.IsEnabled())
        {
            var status = Input.IsActive
                ? PacketStatus.Active
                : PacketStatus.Deactivated;

            var original = new Frame<UserCategoryPacket>
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
                    }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();


            yield return original;
        }
    }
}
