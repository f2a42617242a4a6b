using UniversalMigrator.Extract.Simulation.Data;
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Books public holidays and two weeks of vacation a year onto every staff member's calendar
/// well ahead of time, and now and then has someone call in sick, which moves the work they had
/// booked that day.
/// </summary>
public class TimeOff
{
    public required Firm Firm { get; init; }

    private readonly HashSet<(Staff Person, int Year)> _holidays = [];
    private readonly HashSet<(Staff Person, int Year)> _vacation = [];
    private DateTime _due;

    public DateTime Due => _due;

    /// <summary>
    /// Once a day at the earliest: each person has their holidays and vacation booked for this
    /// year and the next, and on a run no later than eight in the morning anyone may call in sick.
    /// </summary>
    public void RunWhenDue()
    {
        var now = Firm.Clock.Now;
        // Runs at most once per due time; a call before then does nothing, so calling it every
        // tick costs nothing.
        if (now < _due) return;

        foreach (var person in Firm.CurrentStaff) Plan(person);
        // Sickness is only considered on the morning run; a later catch-up pass that day only
        // plans.
        if (now.TimeOfDay <= TimeSpan.FromHours(8)) ConsiderSick(now);

        // The next run is always a weekday at eight, so nobody is planned or called in sick from a
        // weekend run after the first.
        _due = NextMorning(now);
    }

    public void Plan(Staff person)
    {
        // Planning covers the current and the next year, so bookings are always at least a year
        // ahead.
        var year = Firm.Clock.Now.Year;
        PlanYear(person, year);
        PlanYear(person, year + 1);
    }

    private void PlanYear(Staff person, int year)
    {
        // HashSet.Add returns false for a pair already planned, so each person's holidays and
        // vacation are booked once per year however often this runs.
        if (_holidays.Add((person, year)))
        {
            foreach (var (day, name) in Holidays(year)) BookHoliday(person, day, name);
        }

        // Holidays go in before vacation, so vacation weeks find holiday days already taken and
        // flow around them.
        if (!_vacation.Add((person, year))) return;

        var begin = VacationStart(person, year);
        BookWeek(person, begin, year);
        // The second week starts 120 days after the first's start, e.g. a start of March 3rd gives
        // July 1st; if that lands past the year, BookWeek drops it.
        BookWeek(person, begin.AddDays(120), year);
    }

    /// <summary>
    /// A week of vacation: up to five free workdays from the notBefore date on, each the length
    /// of the person's working day. Once the next free opening falls after the given year, the
    /// rest of the week is dropped.
    /// </summary>
    private void BookWeek(Staff person, DateTime notBefore, int year)
    {
        // The whole working day, e.g. 9:00 to 17:00 is eight hours, so each vacation day needs a
        // fully free working day.
        var span = person.Calendar.TillTime - person.Calendar.FromTime;
        var from = notBefore;
        for (var day = 0; day < 5; day++)
        {
            var open = person.Calendar.NextOpening(from, span);
            // MaxValue means no opening was found; either way the rest of the week is dropped.
            if (open == DateTime.MaxValue || open.Year > year) return;
            Firm.ScheduleAbsence(StaffCalendarEventRosterNames.On_Vacation, person, open);
            // The next search starts at the start of the following working day, so no day is
            // booked twice.
            from = open.Date.AddDays(1) + person.Calendar.FromTime.ToTimeSpan();
        }
    }

    private void BookHoliday(Staff person, DateTime day, string name)
    {
        var from = day.Date + person.Calendar.FromTime.ToTimeSpan();
        // Holidays already under way or past are skipped, so planning mid-year books only the ones
        // still ahead.
        if (from < Firm.Clock.Now) return; // already past

        var till = day.Date + person.Calendar.TillTime.ToTimeSpan();
        if (!person.Calendar.IsFree(from, till)) return; // something is already booked then

        Firm.ScheduleAbsence(StaffCalendarEventRosterNames.Holiday_Prefix + name, person, from);
    }

    /// <summary>
    /// Anyone who has started, whose name falls on today's weekday and who isn't already off
    /// today calls in sick unless a Constitution check keeps them at work.
    /// </summary>
    private void ConsiderSick(DateTime now)
    {
        foreach (var person in Firm.CurrentStaff)
        {
            // Staff who have not started yet never call in sick.
            if (!person.HasStarted(now)) continue;
            if (!RollsToday(person, now)) continue;
            // A day already fully covered by something, such as a holiday or vacation, is not
            // turned into a sick day.
            if (AlreadyOff(person, now)) continue;

            // A passed Constitution check keeps them at work.
            if (Firm.Dice.Check(person.Constitution, difficulty: 4)) continue;

            CallInSick(person, now.Date);
        }
    }

    private void CallInSick(Staff person, DateTime day)
    {
        // The sick day spans the person's working hours on that date only.
        var open = day.Date + person.Calendar.FromTime.ToTimeSpan();
        var close = day.Date + person.Calendar.TillTime.ToTimeSpan();

        // Everything they had booked during that working day.
        foreach (var what in person.Calendar.Appointments
            .Where(x => !x.CalendarEvent.IsAbsence && x.FromDate < close && x.TillDate > open)
            .Select(x => x.CalendarEvent).Distinct().ToList())
        {
            // The name is taken before rescheduling, so the note shows what the work was called
            // before it moved.
            var was = what.Name;
            // Work moves to no earlier than the end of the sick day.
            Firm.Reschedule(what, close);

            // A note on the matter of what was moved and until when.
            what.Matter?.Note(
                $"{person.FullName}{StaffCalendarEventRosterNames.Called_In_Sick_On_Separator}{was}{StaffCalendarEventRosterNames.Called_In_Sick_On_Separator}{what.TillDate:f}");
        }

        // Then the day itself is booked as a sick day.
        Firm.ScheduleAbsence(person.FullName + StaffCalendarEventRosterNames.Sick, person, open);
    }

    /// <summary>
    /// The latest of January 1st of the year, the person's start date and two weeks from today,
    /// pushed back by a random number of days so that not everyone goes at once.
    /// </summary>
    private DateTime VacationStart(Staff person, int year)
    {
        var earliest = new DateTime(year, 1, 1);
        if (person.StartsOn is { } start && start.Date > earliest) earliest = start.Date;
        // Two weeks from today keeps a vacation from starting before it could be arranged.
        var startIsSoon = Firm.Clock.Now.Date.AddDays(14);
        if (startIsSoon > earliest) earliest = startIsSoon;
        // Random extra days, e.g. a January 1st floor plus 45 gives February 15th.
        return earliest.AddDays(Firm.Dice.Roll(90));
    }

    /// <summary>
    /// The one weekday — Monday through Friday — on which this person may call in sick, fixed by
    /// the letters of their name. Weekends never.
    /// </summary>
    private static bool RollsToday(Staff person, DateTime day)
    {
        var letters = 0;
        // The sum of the name's character codes; the same name always gives the same weekday.
        foreach (var c in person.FullName) letters += c;
        // letters % 5 + 1 is 1 to 5, which DayOfWeek maps to Monday through Friday; a sum of 503
        // gives 3, Wednesday.
        return (int)day.DayOfWeek == letters % 5 + 1;
    }

    /// <summary>
    /// Whether something on their calendar already covers their whole working day today.
    /// </summary>
    private static bool AlreadyOff(Staff person, DateTime day)
    {
        var open = day.Date + person.Calendar.FromTime.ToTimeSpan();
        var close = day.Date + person.Calendar.TillTime.ToTimeSpan();

        // Only an appointment spanning the whole working day counts; a part-day one leaves them
        // able to call in sick.
        return person.Calendar.Appointments.Any(x => x.FromDate <= open && x.TillDate >= close);
    }

    /// <summary>
    /// Today at eight if that's still ahead, otherwise tomorrow at eight; weekends are skipped.
    /// </summary>
    private static DateTime NextMorning(DateTime now)
    {
        var at = now.Date.AddHours(8);
        // Exactly eight counts as passed, so a run at eight schedules the next morning, never the
        // same instant.
        if (at <= now) at = at.AddDays(1);
        while (at.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday) at = at.AddDays(1);
        return at;
    }

    /// <summary>
    /// The public holidays. Those on a fixed date are observed on the Friday before when they fall
    /// on a Saturday and on the Monday after when they fall on a Sunday; the rest fall on the Nth or
    /// last weekday of their month. When next year's New Year's Day is observed on December 31st,
    /// it counts for this year.
    /// </summary>
    private static IEnumerable<(DateTime Day, string Name)> Holidays(int year)
    {
        yield return Observed(new DateTime(year, 1, 1), StaffCalendarEventRosterNames.New_Years_Day);
        yield return (Nth(year, 1, DayOfWeek.Monday, 3), StaffCalendarEventRosterNames.Martin_Luther_King_Jr_Day);
        yield return (Nth(year, 2, DayOfWeek.Monday, 3), StaffCalendarEventRosterNames.Presidents_Day);
        yield return (Last(year, 5, DayOfWeek.Monday), StaffCalendarEventRosterNames.Memorial_Day);
        yield return Observed(new DateTime(year, 6, 19), StaffCalendarEventRosterNames.Juneteenth);
        yield return Observed(new DateTime(year, 7, 4), StaffCalendarEventRosterNames.Independence_Day);
        yield return (Nth(year, 9, DayOfWeek.Monday, 1), StaffCalendarEventRosterNames.Labor_Day);
        yield return (Nth(year, 10, DayOfWeek.Monday, 2), StaffCalendarEventRosterNames.Indigenous_Peoples_Day);
        yield return Observed(new DateTime(year, 11, 11), StaffCalendarEventRosterNames.Veterans_Day);
        yield return (Nth(year, 11, DayOfWeek.Thursday, 4), StaffCalendarEventRosterNames.Thanksgiving);
        yield return Observed(new DateTime(year, 12, 25), StaffCalendarEventRosterNames.Christmas);

        // A January 1st on Saturday is observed on December 31st, which is booked with this year;
        // the following year's own New Year's entry then also falls on that December 31st and is
        // dropped when past or already booked.
        var lastDay = Observed(new DateTime(year + 1, 1, 1), StaffCalendarEventRosterNames.New_Years_Day);
        if (lastDay.Day.Year == year) yield return lastDay;
    }

    /// <summary>
    /// A fixed-date holiday, moved off the weekend.
    /// </summary>
    private static (DateTime Day, string Name) Observed(DateTime day, string name)
    {
        // Saturday's holiday is observed Friday, Sunday's Monday — which can fall outside the year.
        if (day.DayOfWeek == DayOfWeek.Saturday) day = day.AddDays(-1);
        else if (day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(1);
        return (day, name);
    }

    private static DateTime Nth(int year, int month, DayOfWeek day, int n)
    {
        var first = new DateTime(year, month, 1);
        // Days from the 1st to the first such weekday, e.g. a month starting Wednesday and Monday
        // wanted: (1 - 3 + 7) % 7 = 5.
        var offset = ((int)day - (int)first.DayOfWeek + 7) % 7;
        return first.AddDays(offset + 7 * (n - 1));
    }

    private static DateTime Last(int year, int month, DayOfWeek day)
    {
        var last = new DateTime(year, month, DateTime.DaysInMonth(year, month));
        // Days back from the month's last day to the last such weekday; 0 when the last day
        // already is one.
        var offset = ((int)last.DayOfWeek - (int)day + 7) % 7;
        return last.AddDays(-offset);
    }
}
