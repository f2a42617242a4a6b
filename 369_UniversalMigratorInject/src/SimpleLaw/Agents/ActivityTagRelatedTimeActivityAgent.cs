/*
 * Copies UTBMS task and activity codes from already-migrated activity tags onto time activities
 * that already exist in the target API. The filter override narrows the base query to frames whose
 * related entity type is the time-activity table, and only while the include option is enabled.
 * Each remaining frame looks up two stored results, the time activity id and the tag's codes, and
 * sends one update request built from those codes.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.SimpleLaw.Agents;

internal class ActivityTagRelatedTimeActivityAgent : Agent<ActivityTagRelatedEntityPacket, Include_Any, object>
{
    protected override IQueryable<Frame<ActivityTagRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<ActivityTagRelatedEntityPacket>> DbSet)
    {
        // When the include is disabled the array holds only null, which the blank filter is
        // expected to drop, so no related type can match and every frame is excluded.
        var Types = (new string?[] { Include_ActivityTagRelatedTimeActivity.IsEnabled() ? MigrationDbContextTables.TimeActivityPacket : null }).WhereIsNotBlank().ToList();

        return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => Types.Contains(x.Final.RelatedTo.Type));
    }

    public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }

    public required Map_Id_To_Result<ActivityTagPacket, ActivityTagResult> ActivityTags { protected get; init; }

    public required Map_Id_To_Result<TimeActivityPacket, String> TimeEntries { protected get; init; }

    protected override async Task<Object?> InjectItemAsync(Frame<ActivityTagRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient)
    {
        Object? Sorry = null;

        // Both lookups run before any request is built, so a missing time activity or tag result
        // stops the item before the API is called.
        String IdFor_TimeActivity = StorageAccess.GetOrThrow(Input, TimeEntries, x => x.Final.RelatedTo.Id);
        ActivityTagResult IdFor_ActivityTag = StorageAccess.GetOrThrow(Input, ActivityTags, x => x.Final.ActivityTag.Id);

        TimeActivityRequestJson RequestJson = new()
        {
            UtbmsTaskCodeId = IdFor_ActivityTag.UtbmsTaskCodeId ?? Optional<String>.Undefined,
            UtbmsActivityId = IdFor_ActivityTag.UtbmsCodeId ?? Optional<String>.Undefined,
        };

        DataRequestJson DataReqest = RequestJsons.AsDataReqest(RequestJson);

        // Sorry is still null here, so the update always runs and its result becomes the method's
        // return value.
        Sorry ??= await ApiClient.TimeActivity.UpdateAsync(IdFor_TimeActivity, DataReqest);

        return Sorry;
    }
}
