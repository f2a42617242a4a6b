/*
 * Turns cached calendar event-type records into calendar entry category packets. GetItemsAsync
 * hands the Cache query to the base agent as its item stream, and ConvertItemAsync maps each
 * record's event type into one packet frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class CalendarEntryCategoryAgent
	: Agent<
		CalendarEntryCategoryItemJson,
		Include_CalendarEntryCategory
	>
{
	public required CalendarEntryCategoryItemApiQuery Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategoryItemJson? Header, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		CalendarEntryCategoryItemJsonData? data = Header?.EventType;
		// A null header or a missing event type yields nothing, so that record is skipped instead
		// of failing.
		if(data is not null)
		{
			string id = $"{data.Id}";

			Frame<CalendarEntryCategoryPacket> calendarEntryCategoryFolder = new();

			// The deleted flag picks the packet status: true gives Deleted, false gives Active.
			calendarEntryCategoryFolder.Original.Status = (data.Deleted ? PacketStatus.Deleted : PacketStatus.Active);
			calendarEntryCategoryFolder.Original.Id = id;
			
			calendarEntryCategoryFolder.Original.Subject = data.Type ?? string.Empty;
			
			calendarEntryCategoryFolder.Original.Created.At = data.Created.Parse().AsDateTimeOffset().TryGetValue();
			calendarEntryCategoryFolder.Original.Updated.At = data.Modified.Parse().AsDateTimeOffset().TryGetValue();

			// The whole event-type object is serialized into Source, so the raw record travels
			// with the mapped fields.
			calendarEntryCategoryFolder.Source.Content = data.Serialize();

			yield return calendarEntryCategoryFolder.Create();
		}
	}
	protected override IAsyncEnumerable<CalendarEntryCategoryItemJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
