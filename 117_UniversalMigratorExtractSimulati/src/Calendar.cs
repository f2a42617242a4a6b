namespace UniversalMigrator.Extract.Simulation.AI;

public class Calendar
{
	private readonly List<CalendarAppointment> _appointments = [];

	private DateTime  _loadFrom;
	private DateTime  _loadTill;
	private double    _load;
	private bool      _loadKnown;
	public  bool      HasDocket { get; private set; }

	public  TimeOnly  FromTime  { get; set; } = new (8, 00);
	public  TimeOnly  TillTime  { get; set; } = new (17, 00);

	public DayOfWeek TrialDay  { get; private set; }
	public DayOfWeek SecondDay { get; private set; }
	public DayOfWeek SettingDay { get; private set; }

	public IReadOnlyList<CalendarAppointment> Appointments => _appointments;

	public void OpenDocket (string name)
	{
		// Getting a DocketDays assignment from the Person's name.
		var hash = 0;
		// The hash is the sum of the name's character codes, so names with the same letters in any
		// order get the same docket days.
		foreach (var c in name) hash += c;
		HasDocket = true;
		// Days are indexed 0 to 4 for Monday to Friday; the cast below adds 1 to reach DayOfWeek.
		// For a sum of 537, trial is 2 (Tuesday) and second is 107 % 5 = 2, bumped to 3
		// (Wednesday).
		var trialDay  =  hash         % 5;
		var secondDay = (hash / 5)   % 5;
		if (secondDay == trialDay  ) secondDay = (trialDay  + 1) % 5;

		var settingDay = (trialDay + 2)       % 5;
		// The setting day starts two days after the trial day and is moved on one day if it hits
		// the second day; it can never equal the trial day.
		if (settingDay == secondDay) settingDay  = (secondDay + 1) % 5;

		TrialDay   = (DayOfWeek) (trialDay  + 1);
		SecondDay  = (DayOfWeek) (secondDay + 1);
		SettingDay = (DayOfWeek) (settingDay + 1);
	}

	public void Add (CalendarAppointment appointment)
	{
		// Inserting before the first appointment ending after the new start keeps the list in
		// TillDate order only if the new appointment ends no later than that one; booking through
		// IsFree or NextOpening keeps that true.
		_appointments.Insert (FirstEndingAfter (appointment.FromDate), appointment);
		_loadKnown = false;
	}

	public void Remove (CalendarAppointment appointment)
	{
		// The search starts where an appointment with this start could sit and stops once end
		// times pass this one's end, because only reference equality counts as a match.
		for (var i  = FirstEndingAfter (appointment.FromDate);
			     i < _appointments.Count && _appointments[i].TillDate <= appointment.TillDate; i++)
			if (ReferenceEquals (_appointments[i], appointment))
			{
				_appointments.RemoveAt (i);
				// Any change to the list makes the cached load stale.
				_loadKnown = false;
				return;
			}
	}

	public double Load (DateTime from, DateTime till)
	{
		// Only the last queried period is cached, so alternating between two periods recomputes
		// every time.
		if (_loadKnown && _loadFrom == from && _loadTill == till) return _load;
		(_loadFrom, _loadTill, _load, _loadKnown) = (from, till, Utilization (from, till), true);
		return _load;
	}

	// Accepts(), IsFree(), and NextOpening() must all agree. They answer three
	// related questions:
	//   IsFree(from, till)               — can an appointment of EXACTLY 'from → till'
	//                                      start at 'from'?
	//   Accepts(from, till)              — same question, as used while scheduling.
	//   NextOpening(from, duration)      — the soonest 'from' such that an
	//                                      appointment of 'duration' fits.
	// An appointment must lie within the working hours of a single weekday,
	// and it clears every appointment already on the calendar.

	public bool Accepts (DateTime from, DateTime till) => IsFree (from, till);

	public bool IsFree (DateTime from, DateTime till)
	{
		if (till <= from || IsWeekend (from) || from.Date != till.Date) return false;
		var (day, dayEnd)
			= Hours (from);
		// A day with no working hours (a non-docket day) has start equal to end, and is rejected
		// here.
		if (dayEnd <= day || from < day || till > dayEnd) return false;

		var first = FirstEndingAfter (from);
		// With no overlapping bookings, the first appointment ending after 'from' is the only one
		// that can overlap, so checking its start is enough.
		return first >= _appointments.Count || _appointments[first].FromDate >= till;
	}

	public DateTime NextOpening (DateTime from, TimeSpan duration)
	{
		// A duration longer than the daily working hours can never fit, so the search is not
		// started.
		if (duration <= TimeSpan.Zero || duration > TillTime - FromTime) return DateTime.MaxValue;

		var moment = from;
		while (moment < DateTime.MaxValue)
		{
			var (day, dayEnd)
				= Hours (moment);
			var idx = FirstEndingAfter (moment);
			if (IsWeekend (moment) || dayEnd <= day || moment + duration > dayEnd) { moment = NextMorning (moment); continue; }
			if (moment < day) { moment = day; continue; }

			if (idx < _appointments.Count && _appointments[idx].FromDate < moment + duration)
			{
				// Jumping past the whole block skips gaps too short for the duration. For a 1-hour
				// event and bookings 9:00–10:00 and 10:30–11:00, the search moves straight to
				// 11:00.
				moment = LaterThan (moment, EndOfBlock (idx, duration));
				continue;
			}

			return moment;
		}

		return DateTime.MaxValue;
	}

	// The end of the run of appointments that begins at 'index' and continues
	// as long as no gap of at least 'duration' separates one from the next.

	private DateTime EndOfBlock (int index, TimeSpan duration)
	{
		var end = _appointments[index].TillDate;
		for (var k = index + 1; k < _appointments.Count; k++)
		{
			if (_appointments[k].FromDate >= end + duration) break;
			if (_appointments[k].TillDate > end) end = _appointments[k].TillDate;
		}
		return end;
	}

	// A start the search may try: 'candidate' if it is later than
	// 'start', otherwise the next morning. Ensures a step forward whatever the
	// numbers show — a candidate that equals the previous moment would
	// otherwise hand the search the same instant again and run it forever.

	private DateTime LaterThan (DateTime start, DateTime candidate)
	    => candidate > start ? candidate : NextMorning (start);

	private DateTime NextMorning (DateTime start)
	    => start.Date >= DateTime.MaxValue.Date ? DateTime.MaxValue
		         : start.Date.AddDays (1) + FromTime.ToTimeSpan ();

	// The working hours of the day that contains 'moment'. Without a docket
	// every day has full hours. With one, the trial and second days have full
	// hours, the setting day starts at 13:00, and the other days have none.

	private (DateTime Day, DateTime DayEnd) Hours (DateTime moment)
	{
		var (day, start, end) = (moment.Date,
		                         moment.Date   + FromTime.ToTimeSpan(),
		                         moment.Date   + TillTime.ToTimeSpan());
		if (!HasDocket) return (start, end);
		if (day.DayOfWeek == TrialDay || day.DayOfWeek == SecondDay) return (start, end);
		// Non-docket days return start equal to end, which callers treat as a day with no hours.
		return (day.DayOfWeek == SettingDay ? day + new TimeSpan (13, 00, 0) : end, end);
	}

	// Fraction of the working time in 'from … till' that the calendar's
	// appointments occupy.

	public double Utilization (DateTime from, DateTime till)
	{
		var working = TimeSpan.Zero;
		// Working time counts the standard hours of every weekday and ignores docket days, so a
		// docket holder can show a low load.
		for (var day = from.Date; day < till; day = day.AddDays (1))
			if (!IsWeekend (day))
			{
				var start = Later (day + FromTime.ToTimeSpan (), from);
				var end   = Earlier (day + TillTime.ToTimeSpan (), till);
				if (end > start) working += end - start;
			}

		var booked = TimeSpan.Zero;
		for (var i = FirstEndingAfter (from); i < _appointments.Count && _appointments[i].FromDate < till; i++)
			booked += Earlier (_appointments[i].TillDate, till) - Later (_appointments[i].FromDate, from);

		return working > TimeSpan.Zero ? booked / working : 0;
	}

	// _appointments is ordered by ending time (TillDate): it is searched, and
	// entered, by it. The first index whose appointment ends after 'time'.

	private int FirstEndingAfter (DateTime time)
	{
		var (low, high) = (0, _appointments.Count);
		while (low < high)
		{
			var mid = (low + high) / 2;
			if (_appointments[mid].TillDate > time) high = mid;
			else                                    low  = mid + 1;
		}

		return low;
	}

	private static bool IsWeekend (DateTime day) => day.DayOfWeek is DayOfWeek.Sunday or DayOfWeek.Saturday;
	private static DateTime Later (DateTime a, DateTime b) => a > b? a : b;
	private static DateTime Earlier (DateTime a, DateTime b) => a < b? a : b;
}
