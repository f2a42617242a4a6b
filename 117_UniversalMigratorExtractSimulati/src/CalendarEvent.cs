/*
 * Describes an event with required and optional people and books it onto their calendars.
 * Scheduler moves forward until every required person has an opening at the same moment. It then
 * books each required person, and each optional person who is free, for the event's duration. Each
 * booking goes into both the person's calendar and the event's Appointments.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public class CalendarEvent
{
    public required string           Name          { get; init; }
    public required TextVariant2     Wording       { get; init; }
    public required string           AsWritten     { get; init; }

    private readonly TimeSpan _duration;
    public required TimeSpan Duration
    {
	    get => _duration;
	    // Rounds up to a whole number of GameClock.Interval; if Interval were 15 minutes, 50
	    // minutes would become 60.
	    init => _duration = GameClock.Interval * Math.Ceiling (value / GameClock.Interval);
    }

    public  required List<Person>  RequiredPeople { get; init; }
    public          List<Person>   OptionalPeople { get; init; } = [];
    public          Matter?        Matter         { get; init; }

    public bool     IsAbsence   { get; set; }
    public bool?    WentWell    { get; set; }

    public List<CalendarAppointment> Appointments { get; } = [];
    public List<Expense>             Expenses     { get; } = [];

    /// <summary>
    /// Reads the first appointment, so it throws until the event has been scheduled.
    /// </summary>
    public DateTime FromDate  => Appointments[0].FromDate;
    public DateTime TillDate  => Appointments[0].TillDate;

    public bool Involves (Person person) => RequiredPeople.Contains (person) || OptionalPeople.Contains (person);

    public Action?   WhenDone { get; set; }

    public void Replace (Person person, Person with)
    {
	    foreach (var who in new [] {RequiredPeople, OptionalPeople})
		    for (var i = 0; i < who.Count; i++)
			    if (who[i] == person) who[i] = with;
    }
}

public static class Scheduler
{
    // Books the event at the earliest time, not before 'notBefore' or now,
    // when all required people are free; optional people join if free too.
    public static void Schedule (CalendarEvent calendarEvent, GameClock clock, DateTime? notBefore = null)
    {
	    // Distinct keeps a person listed twice from being booked twice.
	    var required = calendarEvent.RequiredPeople.Distinct().ToList();
	    // A null notBefore compares false, so the clock's current time is used.
	    var from     = notBefore > clock.Now ? notBefore.Value : clock.Now;

	    // Each pass moves 'from' to the latest next opening among the required people, which is
	    // never earlier than 'from'. It stops once that latest opening equals 'from', meaning
	    // everyone is free then.
	    while (true)
	    {
		    var until = required.Max (x => x.Calendar.NextOpening (from, calendarEvent.Duration));
		    if (until == DateTime.MaxValue)
			    throw new InvalidOperationException ($"{calendarEvent.Name}'s participants have no common working time.");
		    if (until == from) break;
		    from = until;
	    }

	    var till = from + calendarEvent.Duration;
	    foreach (var x in required)          Book (calendarEvent, x, from, till);
	    // Optional people never move the slot; they are booked only if already free for it.
	    foreach (var x in calendarEvent.OptionalPeople)
		    if (!required.Contains (x) && x.Calendar.IsFree (from, till)) Book (calendarEvent, x, from, till);
    }

    private static void Book (CalendarEvent calendarEvent, Person person, DateTime from, DateTime till)
    {
	    var appointment = new CalendarAppointment {
		    FromDate = from, TillDate = till, Person = person, CalendarEvent = calendarEvent };
	    person.Calendar.Add (appointment);
	    calendarEvent.Appointments.Add (appointment);
    }
}
