using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Decides, once a week, whether to hire and whether to open another office.</summary>
public class StaffingReview
{
    public required Firm Firm { get; init; }
    public required TimeOff TimeOff { get; init; }

    private DateTime _due;

    public DateTime Due => _due;

    /// <summary>Hire for whatever the firm lacks, and open another office if one is full.</summary>
    public void RunWhenDue()
    {
        var now = Firm.Clock.Now;
        if (now < _due)
        {
            return;
        }
        // Weekly from the last run, not on a calendar boundary.
        _due = now.AddDays(7);

        ConsiderHiring(now);
        ConsiderExpansion();
    }

    /// <summary>Every started member of a role is overbooked; open a position for that role.</summary>
    private void ConsiderHiring(DateTime now)
    {
        var understaffed = Firm.CurrentStaff
            .GroupBy(x => x.Role)
            .Where(role => role.All(x => x.HasStarted(now) && Firm.IsOverbooked(x)))
            .Select(role => role.Key)
            .ToList();
        if (understaffed.Count == 0)
        {
            return;
        }

        var biller = Firm.Working(StaffRoles.Billing_Manager).First();
        var approved = Firm.Schedule("Hire new staff", 3, [biller]);
        var seniorAttorney = Firm.Working(StaffRoles.Attorney).First();

        foreach (var role in understaffed)
        {
            // Each understaffed role gets its own approval roll, so some may be hired this week
            // and others not.
            if (Firm.Dice.Check(biller.Wisdom, 10))
            {
                Hire(role, biller, seniorAttorney, approved, Firm.LocationFor(role));
            }
        }
    }

    /// <summary>
    /// A second office for a location with more than fifteen active people, if its managing
    /// attorney has started and agrees.
    /// </summary>
    private void ConsiderExpansion()
    {
        foreach (var location in Firm.Locations.ToList())
        {
            // Only an office of sixteen or more active people can split.
            if (location.Headcount <= 15)
            {
                continue;
            }

            var managingAttorney = location.ManagingAttorney;
            if (managingAttorney.HasStarted(Firm.Clock.Now) && Firm.Dice.Check(managingAttorney.Wisdom, 10))
            {
                OpenNewLocation(location);
            }
        }
    }

    /// <summary>Open a new location, move the staff the firm chooses over, and hire whatever roles it still lacks.</summary>
    public Location OpenNewLocation(Location from)
    {
        var to = Firm.OpenLocation();

        foreach (var person in Firm.StaffMoving(from))
        {
            Firm.Place(person, to);
        }

        var approved = Firm.Schedule("Open new " + to.Name + ".", 10, [from.ManagingAttorney]);

        var biller = BillingManagerFor(from);
        foreach (var role in StaffRoles.Required)
        {
            // Staff moved over may already fill a role; only missing roles are hired.
            if (to.Count(role) <= 0)
            {
                // One of every required role, whether or not the firm has the cash.
                Hire(role, biller, from.ManagingAttorney, approved, to, requireCash: false);
            }
        }

        var attorneys = to.People.Where(x => x.IsActive && x.Role == StaffRoles.Attorney).ToList();
        var established = attorneys.Where(x => x.HasStarted(Firm.Clock.Now)).ToList();
        // Prefer an attorney who has started; otherwise pick among the new hires.
        var candidates = established.Count > 0 ? established : attorneys;
        to.ManagingAttorney = candidates.Count == 1
            ? candidates[0]
            : Firm.Dice.Pick(candidates);
        return to;
    }

    /// <summary>A started billing manager at <paramref name="from"/>, or else the firm's first working one.</summary>
    private Staff BillingManagerFor(Location from) =>
        from.People.FirstOrDefault(x => x.IsActive && x.Role == StaffRoles.Billing_Manager && x.HasStarted(Firm.Clock.Now))
        ?? Firm.Working(StaffRoles.Billing_Manager).First();

    /// <summary>
    /// Hire someone into a role, with an interview after <paramref name="after"/> and an orientation
    /// two weeks after the interview. Unless <paramref name="requireCash"/> is false, the firm must
    /// hold a quarter of their annual salary.
    /// </summary>
    private void Hire(PersonRole role, Staff billingManager, Staff seniorAttorney, CalendarEvent after, Location location, bool requireCash = true)
    {
        var specialties = role == StaffRoles.Attorney ? SpecialtiesNeeded() : new List<PracticeArea>();
        var billingRate = HourlyRates.For(Firm.Dice, role, specialties);

        // Example: an annual salary of 120,000 needs 30,000 in cash.
        if (requireCash && Firm.Cash < Firm.AnnualSalaryFor(role, billingRate) / 4)
        {
            return;          // Not even a quarter of their annual cost in the bank.
        }

        var person = Firm.NewStaff(role, specialties, billingRate);
        Firm.Place(person, location);
        TimeOff.Plan(person);

        var interview = Firm.Schedule("Interview " + role.Name.ToLower() + " candidate.", 10,
            [billingManager],
            [seniorAttorney],
            after.TillDate);
        var orientation = Firm.Schedule("Finalize the work with new " + person.FullName, 20,
            [person, billingManager],
            null,
            interview.TillDate.AddDays(14));
        person.Orientation = orientation;
        Firm.Staff.Add(person);
        Firm.StaffingChanged();
    }

    /// <summary>Practice areas a new attorney should cover, favouring those with the most open work per specialist.</summary>
    /// <remarks>
    /// If the most neglected area is not held by any current attorney, the most neglected held area is added too.
    /// </remarks>
    private List<PracticeArea> SpecialtiesNeeded()
    {
        var offered = Firm.MatterTypes.Select(x => x.PracticeArea).Distinct().ToList();
        var held = Firm.CurrentStaff.Where(x => x.Role == StaffRoles.Attorney)
            .SelectMany(x => x.Specialties).Distinct().ToList();
        // Open matters per specialist, plus one so an area with no specialist does not divide by
        // zero and ranks first.
        var neglected = offered.OrderByDescending(area => Firm.OpenIn(area) / (1.0 + Firm.CurrentStaff.Count(x => x.Specialties.Contains(area)))).ToList();

        var chosen = new List<PracticeArea> { neglected[0] };
        if (!held.Contains(neglected[0]))
        {
            // Pairs the uncovered area with one an existing attorney already holds.
            chosen.Add(neglected.First(held.Contains));
        }

        // Between one and three areas, never fewer than those already chosen.
        var count = Math.Max(chosen.Count, Firm.Dice.Roll(3));
        var rest = neglected.Where(x => !chosen.Contains(x)).ToList();
        while (chosen.Count < count && rest.Count > 0)
        {
            var area = Firm.Dice.Pick(rest);
            rest.Remove(area);
            chosen.Add(area);
        }
        return chosen;
    }
}
