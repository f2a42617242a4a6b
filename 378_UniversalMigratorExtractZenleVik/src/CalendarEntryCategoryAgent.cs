/*
 * Produces one category packet for each distinct, non-blank event type found across the cached
 * calendar entries. The event type string serves as both the subject and the source content. Its
 * id comes from GetEventTypeId, so it matches the category ids that CalendarEntryAgent links
 * entries to.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class CalendarEntryCategoryAgent : Agent<string, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory
    {
        protected get;
        init;
    }

    public required CalendarEntryApiCache Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        var OcId_Text = GetEventTypeId(Input);
        var OcType = Input;

        if (Include_CalendarEntryCategory.IsEnabled(false))
        {
            Frame<CalendarEntryCategoryPacket> Category = new Frame<CalendarEntryCategoryPacket>()
            {
                Original =
                {
                    Id = OcId_Text,
                    Subject = OcType
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }
            .Create();

            yield return Category;
        }
    }

    /// <summary>
    /// Blank event types are filtered out before Distinct, and ToList builds the whole set when
    /// this method is called, not when the stream is enumerated.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
    {
        return Cache.Values
            .Select(x => x.Event_Type)
            .WhereIsNotBlank()
            .Distinct()
            .ToList()
            .ToAsyncEnumerable();
    }
}
