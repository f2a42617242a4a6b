/*
 * Reads calendar entries, either one by id or all entries in a date window across chosen calendars
 * with a single GET. ListAsync turns Request into query parameters, and both paths pass each entry
 * through CustomizeItem, which returns it as it is.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class CalendarEntryEndpoint
	: ListAllEndpoint<CalendarEntryJson>
{
	public required ListCalendarEntryRequestJson Request { get; init; }

	static CalendarEntryJson CustomizeItem(CalendarEntryJson Input)
		=> Input;

	public async Task<CalendarEntryJson?> GetAsync(string Id, CancellationToken Token = default)
	{
		CalendarEntryJson? R = null;
		// A blank id returns null without calling the service.
		if (Id.IsNotBlank())
		{
			R = await GetJsonAsync<CalendarEntryJson>("/api/integration/v6.3/calendarentry/get/" + Id, Token);
			R = CustomizeItem(R);
		}
		return R;
	}


	public override async Task<ImmutableArray<CalendarEntryJson>> ListAsync(CancellationToken Token = default)
	{
		var Params = new UriParamBuilder();
		// Null calendar ids are sent as an empty list.
		Params.Add("CalendarIdList",Request.CalendarIds.EmptyIfNull().JoinSemicolon());
		// The dates default to the unknown minimum and maximum rather than null, so both bounds
		// are sent unless set to null; only the date part is formatted.
		if (Request.Date_From is {} from)
		{
			Params.Add("DateFrom", from.Date.Format().AsIso8601());
		}
		if (Request.Date_Till is {} till)
		{
			Params.Add("DateTill", till.Date.Format().AsIso8601());
		}

		var R = Customize(await GetJsonListAsync<CalendarEntryJson>("/api/integration/v6.3/calendarentry/ListBetweenForAllCalendarsWithIds", Params, Token), CustomizeItem);
		return R;
	}
}


public record ListCalendarEntryRequestJson()
	: DisplayRecord
{
	public ImmutableArray<string>? CalendarIds { get; init; } = null;
	public DateTimeOffset? Date_From { get; init; } = DateTimeOffsets.UnknownMin;
	public DateTimeOffset? Date_Till { get; init; } = DateTimeOffsets.UnknownMax;
}
