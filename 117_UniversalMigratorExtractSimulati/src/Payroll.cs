using System.Linq; // First
               // ToList
               // Sum
               // Where

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Monthly or biweekly payment of time-driven charges.
/// Paid from the Firm's balance, such as payroll for all staff at the firm.
/// </summary>
public class Payroll
{
    /// <summary>Firm.</summary>
    public required Firm Firm { get; init; }

    /// <summary>
    /// Null until the first payroll. Due falls back to the next scheduled day on or after now.
    /// </summary>
    private DateTime? _due;
    /// <summary>Due.</summary>
    /// <remarks>Before the first payroll, the nearest day from <see cref="Firm.PaySchedule"/>.</remarks>
    public DateTime Due => _due ?? PaySchedules.OnOrAfter(Firm.PaySchedule, Firm.Clock.Now);

    /// <summary>
    /// Payment of the payroll when it is due.
    /// </summary>
    /// <remarks>
    /// Paying staff directly from the Firm's balance centralizes the payroll
    /// so the payroll date does not depend on which portfolio contains a matter.
    /// </remarks>
    public void RunWhenDue()
    {
        var now = Firm.Clock.Now;
        // Captured once so the next date steps from the scheduled day, not from now. After a gap,
        // each later call pays one more missed period.
        var when = Due;
        if (now < when)
        {
            return;
        } // if

        var staff = Firm.CurrentStaff
            .Where(x => x.HasStarted(now))
            .ToList();
        var periods = PaySchedules.PeriodsPerYear(Firm.PaySchedule);
        // Each salary is split per period, so 52,000 on a 26-period schedule pays 2,000.
        var amount = staff.Sum(x => x.Salary / periods);

        // At least one billing manager must be working; First throws otherwise.
        var manager = Firm.Working(StaffRoles.Billing_Manager).First();
        Firm.Schedule(
            name: $"Payroll of {amount:c0}",
            tenths: 2,
            required: [manager]);

        Firm.Spend(amount);

        _due = PaySchedules.After(Firm.PaySchedule, when);
    } // public void RunWhenDue()
} // public class Payroll
