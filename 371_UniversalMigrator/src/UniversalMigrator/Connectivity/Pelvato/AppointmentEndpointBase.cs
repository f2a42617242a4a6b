/*
 * Supplies the calendar entry item fragment used by paged appointment queries.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public abstract class AppointmentEndpointBase : PageQueryEndpoint<CalendarEntryJson>
{
    protected override string ItemFragment() => Strings.CalendarEntryItemFragment();
}
