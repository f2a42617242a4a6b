/*
 * Turns cached category presets into calendar entry category packets. GetItemsAsync streams every
 * preset from the preset cache, and ConvertItemAsync yields nothing unless the calendar entry
 * category include is enabled and the preset's type, looked up in the type cache, is the calendar
 * entry type; otherwise it yields a single packet.
 */
namespace UniversalMigrator.Extract.TeamConnect.Agents;

using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

internal class CalendarCategoryAgent : Agent<CategoryPreset, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
    public required CategoryPresetCache Cache { protected get; init; }
    public required CategoryTypePresetCache Types { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CategoryPreset Input, QueryExtractorInputContext InputContext)
    {
        string id = GetCategoryPresetId(Input.Id);
        bool isCalendarEntryType =IncludeCategoryPresetType_ByCategoryIdAndPresetType(Input.CategoryType_Id, Types, CategoryPresetType.CalendarEntry);

        if (Include_CalendarEntryCategory.IsEnabled().Not() || isCalendarEntryType.Not())
            yield break;

        Frame<CalendarEntryCategoryPacket> frame = new ()
        {
            Original =
            {
                Status               = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                Id                   = id,
                DisplayOrder         = Input.DisplayOrder,
                Subject              = Input.Subject,
                ParentCalendarEntryCategory = { Id = GetCategoryPresetId(Input.Parent_Id) }
            },
            Source = { Content = SerializeToString(Input) }
        };

        yield return frame.WithMeta(Input, TargetTimeZone).Create();
    }

    protected override IAsyncEnumerable<CategoryPreset> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
