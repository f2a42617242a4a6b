/*
 * Pages recurring calendar entries, wrapping the shared body content between the recurring header
 * start and the shared calendar header end.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public class RecurringCalendarEntryEndpoint : AppointmentEndpointBase
{
    protected override string QueryOperation() => Strings.RecurringCalendarEntryOperation();

    protected override string QueryHeader() => Strings.RecurringCalendarEntryHeaderStart() + BodyContent() + Strings.CalendarEntryHeaderEnd();
}
