/*
 * Links CalendarRequest and CalendarJson to the rest/calendars path fragment.
 */
namespace CYNOVIA.FenviRex;

public class CalendarEndpoint
    : Endpoint<CalendarRequest, long, CalendarJson>
{
    public override string Fragment => "rest/calendars";
}
