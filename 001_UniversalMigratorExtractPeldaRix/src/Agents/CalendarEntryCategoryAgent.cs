/*
 * Emits calendar entry category packets from cached picklist items. GetItemsAsync narrows the
 * cache to the two calendar entry type picklists, and ConvertItemAsync maps each remaining item to
 * one category frame when the include flag is on, or yields nothing otherwise.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.PeldaRix.Agents;
class CalendarEntryCategoryAgent : Agent<PicklistItem1, Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
	public required PicklistItem1Cache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PicklistItem1 Input, QueryExtractorInputContext InputContext)
	{

		if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
		{
			// This picklist Id is the value CalendarEntryAgent uses, through
			// AppointmentType_Picklist1Id, to link entries to their category.
			var id = $"{Input.Id}";
			var cae = new Frame<CalendarEntryCategoryPacket>
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Created =
					{
						At = GetCreatedAt(Input),
						By = PolymorphicIds.FromUser(GetCreatedBy(Input))
					},
					Updated =
					{
						At = GetUpdatedAt(Input),
						By = PolymorphicIds.FromUser(GetUpdatedBy(Input))
					}
				}
			}.Create();
			yield return cae;
		}
	}

	protected override IAsyncEnumerable<PicklistItem1> GetItemsAsync(CancellationToken Token)
	{
		// Only scheduled and unscheduled calendar entry types are kept, and items of any other
		// picklist type are skipped. The Where filter is deferred, so it runs only when the
		// sequence is enumerated.
		var values = Cache.SafeValues.Where(x => x.PicklistType is PicklistType.CalendarEntryType_Scheduled or PicklistType.CalendarEntryType_Unscheduled);
		return values.ToAsyncEnumerable();
	}
}
