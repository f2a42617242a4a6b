using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Staff who have had enough of their salary, or of the hours.</summary>
/// <remarks>
/// Resignations are decided once a month. Whoever leaves hands their open files and upcoming
/// appointments over to a colleague.
/// </remarks>
public class Resignations
{
    public required Firm Firm { get; init; }
    private DateTime _due;

    public DateTime Due => _due;

    /// <summary>Decide, once a month, which of the staff who have started leave.</summary>
    public void RunWhenDue()
    {
        var now = Firm.Clock.Now;
        if (now < _due)
        {
            return;
        }
        // Due dates follow calendar months, not thirty-day steps from the last run.
        _due = Firm.Clock.StartOfNextMonth;

        // The list is copied first because resigning changes CurrentStaff while the loop runs.
        foreach (var person in Firm.CurrentStaff.Where(x => x.HasStarted(now)).ToList())
        {
            // Each person is checked against the staff left at that moment, so earlier
            // resignations this month protect the last in a role.
            if (Firm.Working(person.Role).Count() == 1 || person.Location.Count(person.Role) == 1)
            {
                continue;       // Nobody leaves the firm, or their office, without anyone in their role.
            }

            if (person.Role == StaffRoles.Paralegal && !ContentWithPay(person))
            {
                Resign(person, "is leaving to find somewhere better paid.");
            }
            else if (Firm.IsOverbooked(person) && !Firm.Dice.Check(person.Constitution, 8))
            {
                Resign(person, "cannot keep up with what Managing_Attorney has put on their desk.");
            }
        }
    }

    private bool ContentWithPay(Staff person)
    {
        // Each full 12,000 below 96,000 raises the difficulty by two: a salary of 72,000 gives
        // shortfall 2 and difficulty 14. At or above 96,000 it stays 10.
        var shortfall = (int)Math.Max(0m, (96_000m - person.Salary) / 12_000m);
        return Firm.Dice.Check(person.Wisdom, 10 + shortfall * 2);
    }

    private void Resign(Staff leaver, string because)
    {
        // A successor manager is chosen while the leaver is still active, and NextManager excludes
        // them by reference.
        if (leaver == leaver.Location.ManagingAttorney)
        {
            leaver.Location.ManagingAttorney = NextManager(leaver);
        }
        leaver.IsActive = false;
        leaver.LeftOn = Firm.Clock.Now;
        // Staffing is marked changed before the handover so that successors are picked from those
        // still working.
        Firm.StaffingChanged();

        HandOverMatters(leaver);
        HandOverAppointments(leaver);

        var biller = Firm.Working(StaffRoles.Billing_Manager).First();
        Firm.Schedule("May " + leaver.FullName + " " + because, 5, [biller]);
    }

    /// <summary>Move every open matter this person had charge of to a successor in the same role and practice area.</summary>
    /// <remarks>
    /// Document versions the leaver authored from now on are put on the successor's name too.
    /// </remarks>
    private int HandOverMatters(Staff leaver)
    {
        var now = Firm.Clock.Now;
        var open = Firm.Matters.Where(x => !x.ClosedOn.HasValue && x.RoleAssignments.GetValueOrDefault(leaver.Role) == leaver).ToList();
        foreach (var matter in open)
        {
            var successor = Firm.PersonFor(leaver.Role, matter.PracticeArea);
            matter.Give(leaver.Role, successor);

            foreach (var file in matter.RootFolder.AllDocuments())
            {
                foreach (var version in file.Versions)
                {
                    // Only versions of work dated from now onward change author; earlier history
                    // stays under the leaver.
                    if (version.Author != leaver || version.Work.FromDate < now)
                    {
                        continue;
                    }
                    version.Author = successor;
                    if (file.Category == DocumentCategories.Email && version == file.Original)
                    {
                        file.SaveAs(successor.Mail());
                    }
                }
            }
        }
        return open.Count;
    }

    /// <summary>
    /// Upcoming appointments of the leaver, grouped by matter, are given to a successor and
    /// rescheduled so that they do not overlap the events already moved.
    /// </summary>
    private int HandOverAppointments(Staff leaver)
    {
        var now = Firm.Clock.Now;
        var events = leaver.Calendar.Appointments
            .Where(x => x.FromDate >= now)
            .Select(x => x.CalendarEvent)
            .ToList();

        foreach (var matter in events.Select(x => x.Matter).Distinct().ToList())
        {
            // Matter events go to the successor already assigned to that matter; others go to a
            // working colleague, those not overbooked first.
            var successor = matter != null
                ? matter.RoleAssignments[leaver.Role]
                : Firm.Working(leaver.Role).OrderBy(Firm.IsOverbooked).First();
            var strings = (matter?.Events ?? Firm.Events)
                .Where(x => x.FromDate >= now)
                .OrderBy(x => x.FromDate)
                .ToList();
            var covered = new List<(DateTime Until, CalendarEvent Event)>();

            foreach (var calendarEvent in strings)
            {
                if (calendarEvent.IsAbsence)
                {
                    continue;
                }

                var (from, till) = (calendarEvent.FromDate, calendarEvent.TillDate);
                var wasFrom = from;
                // The event may start no earlier than the end of any pushed event that originally
                // finished by its start, so moved events do not overlap.
                var now2 = covered.Where(x => x.Until <= wasFrom).Select(x => x.Event.TillDate).Append(wasFrom).Max();
                // Events not involving the leaver stay put unless an earlier move forces them
                // later.
                if (!calendarEvent.Involves(leaver) && now2 == wasFrom)
                {
                    continue;
                }
                calendarEvent.Replace(leaver, successor);
                Firm.Reschedule(calendarEvent, now2);
                // Only events that ended up later than they were are remembered as pushing later
                // ones.
                if (calendarEvent.TillDate > till)
                {
                    covered.Add((till, calendarEvent));
                }
            }
        }
        return events.Count;
    }

    private Staff NextManager(Staff leaver) =>
        leaver.Location.People
            .Where(x => !ReferenceEquals(x, leaver) && x.IsActive && x.Role == StaffRoles.Attorney)
            .OrderByDescending(x => x.HasStarted(Firm.Clock.Now))
            .ThenBy(x => x.OpenFiles)
            .First();
}
