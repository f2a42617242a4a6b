/*
 * One person's booked slot for an event, added by Scheduler to both that person's Calendar and the
 * event.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class CalendarAppointment
{
    public required DateTime       FromDate      { get; init; }
    public required DateTime       TillDate      { get; init; }
    public required Person         Person        { get; init; }
    public required CalendarEvent  CalendarEvent { get; init; }
}
