/*
 * Raises each active, started person's salary once a year, location by location. Start sets the
 * first due date, and RunWhenDue waits for it, then moves it a year on. Each started managing
 * attorney's wisdom check caps the raise at 0 to 5 percent. The cap is then scaled per person by
 * an hours-weighted score of the past year's calendar work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// Yearly determination of a salary increase for every member of the firm.
	/// </summary>
	public class AnnualRaises
	{
		private DateTime _due;

		public required Firm Firm { get; init; }

		public DateTime Due => _due;

		public void Start()
		{
			_due = Firm.Clock.Now.AddYears(1);
		}

		/// <remarks>
		/// Salaries are set on the anniversary of starting the simulation.
		/// </remarks>
		public void RunWhenDue()
		{
			DateTime now = Firm.Clock.Now;
			if (now < _due)
			{
				return;
			}
			// Counted from now, not from the old due date, so a late run shifts every later
			// anniversary.
			_due = now.AddYears(1);
			List<CalendarEvent> events = Firm.Events.Concat(Firm.Matters.SelectMany(matter => matter.Events)).ToList();
			foreach (Location location in Firm.Locations)
			{
				Decide(location, events, now);
			}
		}

		private void Decide(Location location, List<CalendarEvent> events, DateTime now)
		{
			Staff partner = location.ManagingAttorney;
			if (!partner.HasStarted(now))
			{
				return;
			}
			int margin = Cap(Firm.Dice.CheckMargin(partner.Wisdom, 10, 0));
			Firm.Schedule(Jargon.Office + location.Name + Jargon.Open + margin + Jargon.Meeting, 5, [partner]);
			DateTime after = now.AddYears(-1);
			foreach (Staff person in location.People)
			{
				if (person.IsActive && person.HasStarted(now))
				{
					int percent = Percent(margin, Performance(person, events, after, now));
					person.Salary += Increase(person.Salary, percent);
				}
			}
		}

		public static int Cap(int margin)
		{
			// Margin 0 gives 1, margin 3 gives 4, margin 7 is held at 5, and any negative margin
			// gives 0.
			return margin >= 0 ? Math.Min(5, margin + 1) : 0;
		}

		public static int Percent(int cap, decimal performing)
		{
			// Cap 3 at performance 0.5 gives 1.5, rounded away from zero to 2 percent.
			return (int)decimal.Round(cap * performing, 0, MidpointRounding.AwayFromZero);
		}

		/// <remarks>
		/// Round to dollars.
		/// </remarks>
		public static decimal Increase(decimal salary, int percent)
		{
			// A salary of 52,345 at 2 percent gives 1,046.9, rounded to 1,047.
			return decimal.Round(salary * percent / 100M, 0, MidpointRounding.AwayFromZero);
		}

		/// <remarks>
		/// Without hours on the calendar within the period the performance is neutral.
		/// </remarks>
		public static decimal Performance(Staff person, IEnumerable<CalendarEvent> events, DateTime after, DateTime till)
		{
			decimal points = default, total = default;
			foreach (CalendarEvent work in events)
			{
				if (!work.IsAbsence)
				{
					CalendarAppointment? appointment = work.Appointments.FirstOrDefault(x => x.Person == person);
					// Work counts when its end falls in (after, till], and only the person's first
					// appointment in each event is used.
					if (appointment != null && appointment.TillDate > after && appointment.TillDate <= till)
					{
						decimal hours = (decimal)(appointment.TillDate - appointment.FromDate).TotalHours;
						total += hours;
						points += hours * Score(work);
					}
				}
			}
			// Scores are averaged by hours, so 4 hours scored 1 and 4 hours scored 0 give 0.5.
			return total == default ? 0.5M : points / total;
		}

		private static decimal Score(CalendarEvent work) =>
			work.WentWell == true ? 1M
			: work.WentWell == false ? 0M
			: work.Matter != null ? (decimal)work.Matter.Impression : 0.5M;
	}
}
