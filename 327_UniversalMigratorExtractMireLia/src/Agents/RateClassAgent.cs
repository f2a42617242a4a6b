/*
 * Converts one legacy rate class row into a single rate class packet frame. The creator and
 * updater reference codes are resolved to user ids through the shared user cache, and both
 * timestamps are shifted into the target time zone. Nothing is emitted when the rate class include
 * is disabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

internal class RateClassAgent : Agent<RateClass, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required UserCache_ByReferenceCode UserCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
    {
        // The numeric legacy Id is turned into its string form and used directly as the packet id.
        string id = $"{Input.Id}";
        string createdById = GetUserId_ByReferenceCode(Input.Created_By, UserCache);
        string updatedById = GetUserId_ByReferenceCode(Input.Updated_By, UserCache);

        // The user lookups above run even when this check fails. A disabled include leaves the
        // yielded sequence empty.
        if (Include_RateClass.IsEnabled())
        {
            yield return new Frame<RateClassPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,

                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(createdById),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(updatedById),
                    },
                },
            }.Create();
        }
    }
}
