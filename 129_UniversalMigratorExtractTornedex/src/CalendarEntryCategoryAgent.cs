/*
 * Maps each appointment type row to one calendar entry category packet, written only while
 * Include_CalendarEntryCategory is on; CalendarEntryAgent's category links name such a category by
 * an appointment's AppontmentType_Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

/// <summary>
/// Turns each appointment type into a calendar entry category.
/// </summary>
internal class CalendarEntryCategoryAgent : QueryAgent<AppointmentTypeJson, Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(AppointmentTypeJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		if (Include_CalendarEntryCategory.IsEnabled())
		{
			// A missing Id falls back to UnknownId; the description is kept as given, not run
			// through the HTML conversion that calendar entry descriptions get.
			yield return new Frame<CalendarEntryCategoryPacket>
			{
				Original = { Id = Input.Id ?? UnknownId, Subject = Input.Subject.Coalesce(), Description = Input.Description.Coalesce() },
				Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
			}.WithMeta(Input).Create();
		}
	}
}
