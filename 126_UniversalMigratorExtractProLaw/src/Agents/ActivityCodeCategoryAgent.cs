/*
 * Turns each activity code category record into at most one activity tag category packet, keyed by
 * an id derived from the record's Id and carrying its description, and only when that packet
 * type's include setting is enabled.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class ActivityCodeCategoryAgent : Agent<ActivityCodeCategory, Include_Any>
{
    [field: UsedImplicitly]
    public required Include_ActivityTagCategory Include_ActivityTagCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCodeCategory Input,
        QueryExtractorInputContext InputContext)
    {
        var id = GetActivityCodeCategoryId(Input.Id);

        // When the include is disabled the iterator ends without yielding, so the record yields an
        // empty sequence rather than an error.
        if (Include_ActivityTagCategory.IsEnabled())
        {
            var x = new Frame<ActivityTagCategoryPacket>
            {
                Original =
                {
                    Id = id,
                    Description = Input.Description,
                },
            }.Create();

            yield return x;
        }
    }
}
