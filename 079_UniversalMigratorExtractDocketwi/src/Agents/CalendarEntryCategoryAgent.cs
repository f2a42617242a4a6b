/*
 * Emits one category packet for each cached calendar that has no owning user, carrying its
 * subject, timestamps and serialized source; calendars owned by a user produce nothing here.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

#pragma warning disable CA1813 // Avoid unsealed attributes or overriding.
#pragma warning disable IDE1006 // Naming Style

namespace UniversalMigrator.Extract.Docketwise.Agents;

internal class CalendarEntryCategoryAgent : Agent<Calendar, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required CalendarCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Calendar Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";

        // This UserId test matches the one in CalendarEntryAgent, which links entries to these
        // categories by calendar id.
        if (Include_CalendarEntryCategory.IsEnabled() && Input.UserId is null)
        {
            yield return new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Subject,
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                },
                Source = { Content = Serialize(Input) }
            }.Create();
        }
    }

    /// <summary>
    /// Items are enumerated straight from the shared CalendarCache instead of a separate query.
    /// </summary>
    protected override IAsyncEnumerable<Calendar> GetItemsAsync(CancellationToken Token) => Cache;
}
