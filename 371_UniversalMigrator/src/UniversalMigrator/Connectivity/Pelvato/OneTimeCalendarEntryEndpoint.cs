/*
 * Pages one-time calendar entries, wrapping the shared body content between the one-time header
 * start and the shared calendar header end.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public class OneTimeCalendarEntryEndpoint : AppointmentEndpointBase
{
    protected override string QueryOperation() => Strings.OneTimeCalendarEntryOperation();

    protected override string QueryHeader() => Strings.OneTimeCalendarEntryHeaderStart() + BodyContent() + Strings.CalendarEntryHeaderEnd();
}
