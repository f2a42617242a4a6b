/*
 * Emits one category frame for each calendar-entry lookup code. The codes are read from an
 * in-memory lookup-code cache instead of a query, and a frame is only emitted when the category
 * include flag is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents;

class CalendarEntryCategoryAgent : Agent<LookUpCode, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
    public required LookUpCodeCache_ByLookUpCodeCategory Categories { protected get; init; }
    public required UserCache_ByUserName Users { protected get; init; }

    /// <summary>
    /// Overrides the base item source. Only cached codes whose category is CalendarEntryCategory
    /// reach ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<LookUpCode> GetItemsAsync (CancellationToken Token)
        => Categories
           .Where (x => x.LookUpCodeCategory == LookUpCodeCategory.CalendarEntryCategory);

    protected override async IAsyncEnumerable<object> ConvertItemAsync (LookUpCode Input, QueryExtractorInputContext InputContext)
    {
        var packetKey = GetLookUpCodeId (Input.Id);

        if (FlagOptions.IsEnabled (Include_CalendarEntryCategory))
        {
            // The key comes from the lookup code's id via GetLookUpCodeId. The updating user is
            // resolved from a user name through the Users cache rather than from a user id.
            yield return new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Id = packetKey,
                    Subject = Input.Subject,
                    Updated =
                    {
                        By = GetUserId_ByUserName (Users, Input.UpdatedBy_Username).FromUser ()
                    }
                }
            }
            .WithMeta (Input, TargetTimeZone)
            .Create ();
        }
    }
}
