using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class Game
{
    /// <summary>
    /// New inquiries a week for each attorney.
    /// </summary>
    private const double InquiriesPerAttorneyPerWeek = 2;

    public int Seed { get; }
    public Firm Firm { get; }

    public int Days { get; }
    public DateTime StartedOn { get; }

    // Primary key gen(s).
    public PrimaryKeyGenerator PrimaryKeys { get; }

    // Game logic.
    private Inquiries Inquiries { get; }
    private TimeOff TimeOff { get; }
    private StaffingReview StaffingReview { get; }
    private Resignations Resignations { get; }
    private MonthlyBilling MonthlyBilling { get; }
    private Payroll Payroll { get; }
    private AnnualRaises AnnualRaises { get; }

    public Game(int seed)
    {
        Seed = seed;

        var seedDice = new Dice(seed);

        StartedOn = new DateTime(2027, 1, 4, 8, 0, 0);

        // Between three years and ten years in length.
        var minDays = (StartedOn.AddYears(3) - StartedOn).Days;
        var maxDays = (StartedOn.AddYears(10) - StartedOn).Days;
        // Next has an exclusive upper bound, hence the +1 to allow exactly ten years.
        Days = seedDice.Next(minDays, maxDays + 1);

        // The outside people the firm deals with, by role, and how many of each.
        (PersonRole Role, int Count)[] contacts =
        [
            (ContactRoles.Judge, 6), (ContactRoles.Mediator, 4), (ContactRoles.Process_Server, 3),
            (ContactRoles.Opposing_Counsel, 8), (ContactRoles.Guardian_Ad_Litem, 2), (ContactRoles.Custody_Evaluator, 2),
            (ContactRoles.Prosecutor, 8), (ContactRoles.Arresting_Officer, 10),
            (ContactRoles.Title_Agent, 2), (ContactRoles.Lender, 3), (ContactRoles.Real_Estate_Agent, 4),
            (ContactRoles.Accountant, 3), (ContactRoles.Caseworker, 2), (ContactRoles.Lab_Technician, 2),
            (ContactRoles.Insurance_Adjuster, 3), (ContactRoles.Physician, 4), (ContactRoles.Bankruptcy_Trustee, 2),
            (ContactRoles.Investigator, 2), (ContactRoles.Examining_Attorney, 2), (ContactRoles.Revenue_Agent, 2),
            (ContactRoles.Immigration_Officer, 3), (ContactRoles.Probation_Officer, 3),
            (ContactRoles.Home_Inspector, 3), (ContactRoles.Hearing_Officer, 3), (ContactRoles.Expert_Witness, 3),
            (ContactRoles.Copyright_Examiner, 2), (ContactRoles.Patent_Examiner, 2),
        ];

        Firm = new Firm
        {
            Name = $"{seedDice.Pick(PersonNames.Name3)}{StaffRosterNames.Law_Firm_Name_Suffix}",

            Dice = seedDice,

            Clock = new GameClock { Now = StartedOn },

            ReferenceCodes = new ClientMatterReferenceCodeGenerator(),

            MatterTypes = MatterTypes.All.ToList(),
        };

        Firm.ChooseWorkEmails();
        Firm.ChooseClientReferenceCodes();

        Firm.AssignEin();

        Firm.SeatOpeningStaff();

        foreach (var (role, count) in contacts)
            for (var i = 0; i < count; i++) Firm.Contacts.Add(Firm.NewContact(role));

        // One key scheme for the whole export.
        Func<PrimaryKeyGenerator> key = seedDice.Pick<Func<PrimaryKeyGenerator>>([
            () => new SharedIncrementPrimaryKeyGenerator(),
            () => new PerTypeIncrementPrimaryKeyGenerator(),
            () => new RandomGuidPrimaryKeyGenerator(),
            () => new RandomBase64PrimaryKeyGenerator(),
        ]);
        PrimaryKeys = key();

        // TimeOff is built before StaffingReview, which takes it to plan time off for new staff.
        TimeOff = new TimeOff { Firm = Firm };
        Inquiries = new Inquiries { Firm = Firm, PerAttorneyPerWeek = InquiriesPerAttorneyPerWeek };
        StaffingReview = new StaffingReview { Firm = Firm, TimeOff = TimeOff };
        Resignations = new Resignations { Firm = Firm };
        MonthlyBilling = new MonthlyBilling { Firm = Firm };

        Firm.ChoosePaySchedule();

        Firm.ChooseLogo();

        Payroll = new Payroll { Firm = Firm };
        AnnualRaises = new AnnualRaises { Firm = Firm };

        // Start runs before the loop so AnnualRaises has a Due for NextInstant.
        AnnualRaises.Start();
    }

    public void Run()
    {
        var end = Firm.Clock.Now + TimeSpan.FromDays(Days);
        var idleTicks = false;

        while (Firm.Clock.Now < end)
        {
            // Only ever jumps straight to what's next: a day with nothing going on costs nothing.
            var next = NextInstant();
            // Anything due at or after the end is never run; the clock is then set to the end.
            if (next >= end) break;

            // The clock only moves forward; a next instant equal to now reruns the same moment.
            if (next > Firm.Clock.Now)
            {
                Firm.Clock.Now = next;
                idleTicks = false;
            }
            else
            {
                // A second pass in a row without the clock moving means nothing is making progress.
                if (idleTicks)
                    throw new InvalidOperationException($"A whole insert tick passed at {Firm.Clock.Now:o} " +
                        "without its clock or its firm having moved.");

                idleTicks = true;
            }

            // The order fixes what each step sees: time off is booked before new matters are
            // scheduled, and finished work is recorded before raises and ready matters advance.
            TimeOff.RunWhenDue();

            foreach (var matter in Inquiries.Receive()) Advance(matter);

            StaffingReview.RunWhenDue();
            Resignations.RunWhenDue();
            MonthlyBilling.RunWhenDue();
            Payroll.RunWhenDue();
            FinishWork();
            AnnualRaises.RunWhenDue();
            AdvanceReady();
            Inquiries.AdvanceRoll();
        }

        Firm.Clock.Now = end;
    }

    /// <summary>
    /// The soonest moment anything has to happen — now if something is already due — or
    /// <see cref="DateTime.MaxValue"/> if nothing is pending.
    /// </summary>
    private DateTime NextInstant()
    {
        var now = Firm.Clock.Now;
        var next = DateTime.MaxValue;

        void Consider(DateTime when)
        {
            // Anything already overdue pins the result to now, so no due item is skipped over.
            if (when <= now) next = now;
            else if (when < next) next = when;
        }

        Consider(TimeOff.Due);
        Consider(Inquiries.NextStranger);
        Consider(Inquiries.NextExpected);
        Consider(StaffingReview.Due);
        Consider(Resignations.Due);
        Consider(MonthlyBilling.Due);
        Consider(Payroll.Due);
        Consider(AnnualRaises.Due);
        Consider(Firm.NextWorkEnds());
        Consider(Firm.NextMatterStep());
        Consider(Firm.NextHireStarts());

        return next;
    }

    /// <summary>
    /// Each piece of finished work is recorded, its mail delivered, its completion action run
    /// once, its drafts filed, and its staff credited with experience.
    /// </summary>
    private void FinishWork()
    {
        foreach (var work in Firm.TakeFinishedWork())
        {
            // Taken before Record, which ends the work on the matter, so Learn can compare
            // satisfaction before and after.
            var satisfactionBefore = work.Matter?.ClientSatisfaction;

            Record(work);
            work.Matter?.DeliverMail(work);
            var then = work.WhenDone;
            // Cleared before invoking, so the action runs once even if this work is met again.
            work.WhenDone = null;
            then?.Invoke();
            work.Matter?.FileFinishedDrafts(work);
            Learn(work, satisfactionBefore);
        }
    }

    /// <summary>
    /// Every staff member on the work gains experience for its length in clock intervals and for
    /// how it went.
    /// </summary>
    private void Learn(CalendarEvent work, int? satisfactionBefore)
    {
        if (work.IsAbsence) return;

        // Whole intervals only, e.g. 45 minutes is 7 units of six minutes.
        var units = (int)(work.Duration.Ticks / GameClock.Interval.Ticks);

        // Without a verdict on the work itself, a change in the client's satisfaction decides.
        var satisfaction = work.WentWell ?? (satisfactionBefore is int before && work.Matter is { } matter && matter.ClientSatisfaction != before
            ? matter.ClientSatisfaction > before : (bool?)null);

        var gain = Staff.ExperienceFor(units, satisfaction);

        // Distinct credits each staff member once even with several appointments on the same work.
        foreach (var who in work.Appointments.Select(x => x.Person).OfType<Staff>().Distinct())
            who.Gain(gain);
    }

    /// <summary>
    /// Takes the work off its people's calendars, adding a time entry to the matter for each staff
    /// member on it, then adds the work's expenses to the matter and has the firm spend them.
    /// </summary>
    private void Record(CalendarEvent work)
    {
        foreach (var appointment in work.Appointments)
        {
            var writtenBy = appointment.Person;

            if (work.Matter is { } matter && writtenBy is Staff who)
            {
                var recorded = work.Wording;

                matter.TimeEntries.Add(new TimeEntry
                {
                    Matter = matter, Staff = who, Appointment = appointment, Wording = recorded,
                    Description = ScenarioText.Line(recorded, who.WritingStyle, who.Dice, work.AsWritten),
                });
            }

            // Non-staff people on the work get no time entry but still have the appointment
            // removed.
            writtenBy.Calendar.Remove(appointment);
        }

        work.Matter?.WorkEnded();

        if (work.Matter is { } onNotice)
        {
            onNotice.Expenses.AddRange(work.Expenses);
            foreach (var expense in work.Expenses) onNotice.Firm.Spend(expense.Total);
        }
    }

    /// <summary>Everything whose next step is here.</summary>
    private void AdvanceReady()
    {
        foreach (var matter in Firm.TakeIdleMatters(Firm.Clock.Now)) Advance(matter);
    }

    /// <summary>
    /// Runs the matter's due steps, round after round, for as long as it has no work in progress.
    /// With no steps left at all, the matter is closed.
    /// </summary>
    private void Advance(Matter matter)
    {
        // A closed or stopped matter still gets noted as idle so it is not taken again at once.
        if (matter.ClosedOn is not null || matter.Status == MatterStatus.Stopped)
        {
            // Closed or stopped: nothing to run.
            Firm.NoteIdleStep(matter);
            return;
        }

        if (matter.WhenResumed is { } then)
        {
            matter.WhenResumed = null;
            // Cleared before running so the resume action runs only once.
            then();
        }

        var now = Firm.Clock.Now;

        // Repeats because steps run now can add steps that are already due, e.g. one with a due
        // time of now.
        while (!matter.HasWorkInProgress)
        {
            var due = matter.Upcoming.Where(x => x.NextStep is not null && x.NextStep_At <= now).ToList();
            if (due.Count == 0)
            {
                if (matter.Upcoming.Any(x => x.NextStep is not null)) break; // Carrying on at the next instant.
                Close(matter); // Ran out — see Close for what that means.
                break;
            }

            // All due steps are taken off before any of them runs, since running one can add steps.
            foreach (var step in due) matter.RemoveStep(step);
            foreach (var step in due)
            {
                var next = step.NextStep!.Run(matter);
                // A step with no next step simply ends; when none remain, the matter is closed.
                if (next.NextStep is not null) matter.AddStep(next);
            }
        }

        Firm.NoteIdleStep(matter);
    }

    /// <summary>
    /// Wrapping up a matter whose steps have all run: if money is still owed and there is a billing
    /// manager, the balance is written off first; otherwise the matter is closed.
    /// </summary>
    private void Close(Matter matter)
    {
        // Already closed.
        if (matter.ClosedOn is not null) return;

        // A write-off schedules work, so the matter is not closed now; once that work finishes and
        // the balance is settled, it comes back here and closes.
        if (matter.Ledger.Owed > 0 && matter.RoleAssignments.TryGetValue(StaffRoles.Billing_Manager, out var billingManager))
        {
            var owed = matter.Ledger.Owed;
            var adjustment = matter.Schedule(
                $"Final write-off of ${owed:N2}",
                1,
                [billingManager]);
            matter.Ledger.Post(adjustment, TransactionType.WriteOff, owed);
            matter.Note($"${owed:N2} written off before close", adjustment);
        }
        else
        {
            matter.ClosedOn = Firm.Clock.Now;
            matter.Note(ClosingNote(matter));

            // Only a matter that was opened is remembered, and one that went well may bring a follow-up.
            if (matter.OpenedOn is not null)
            {
                Firm.Remember(matter);
                if (matter.WentWell) Inquiries.FollowUp(matter);
            }

            Firm.Untrack(matter);
        }
    }

    /// <summary>
    /// How a closed matter ends, as scenario text: withdrawn (<see cref="MatterStatus.Withdrawn"/>),
    /// successful, ended without success, or never opened.
    /// </summary>
    private static string ClosingNote(Matter matter)
    {
        return matter.OpenedOn is not null
            ? matter.Status == MatterStatus.Withdrawn
                ? ScenarioText.MatterClosedWithdrawn
                : matter.WentWell
                    ? ScenarioText.MatterClosedSuccess
                    : ScenarioText.MatterClosedClientDecision
            : ScenarioText.MatterClosedNotDone;
    }
}

public class GameClock
{
    /// <summary>
    /// Six minutes of game time per insert tick.
    /// </summary>
    public static TimeSpan Interval { get; } = TimeSpan.FromMinutes(6);

    /// <summary>
    /// The start of the next month on the game clock.
    /// </summary>
    public DateTime StartOfNextMonth
    {
        get
        {
            var month = Now.Month;
            var currentMonthStart = new DateTime(Now.Year, month, 1);
            // AddMonths rolls December into January of the next year.
            return currentMonthStart.AddMonths(1);
        }
    }

    public required DateTime Now { get; set; }
}

public class PerTypeIncrementPrimaryKeyGenerator : PrimaryKeyGenerator
{
    private readonly Dictionary<Type, int> _next = [];

    protected override string NextKey<T>()
    {
        // Each type counts from 1 on its own, so two types can share the key 1.
        var next = _next.GetValueOrDefault(typeof(T)) + 1;
        _next[typeof(T)] = next;
        return next.ToString();
    }
}

/// <summary>
/// Assigns string keys to drafted inputs, based on the primary key function chosen at seed
/// </summary>
public abstract class PrimaryKeyGenerator
{
    private readonly Lock _gate = new();
    private readonly Dictionary<Type, object> _tables = [];

    /// <summary>
    /// Returns a new key for an input of type T. Only called when <see cref="GetKey"/> hasn't
    /// given that input a key yet.
    /// </summary>
    protected abstract string NextKey<T>();

    /// <summary>
    /// Returns the key this input was given the first time it was asked for one.
    /// </summary>
    public string GetKey<T>(T Input)
    {
        using (_gate.EnterScope())
        {
            // One table per T: the same instance of two different types is two different drafted rows.
            if (!_tables.TryGetValue(typeof(T), out var table))
            {
                table = new KeyTable<T>();
                _tables.Add(typeof(T), table);
            }

            // The lock covers NextKey too, so shared counters never hand out the same key twice.
            return ((KeyTable<T>)table).Get(Input, NextKey<T>);
        }
    }

    /// <summary>
    /// One inputs-to-keys table. Value types are keyed by value, reference types by identity.
    /// </summary>
    private sealed class KeyTable<T>
    {
        private readonly Dictionary<object, string> _values = new(ValueComparer.Instance);
        /// <summary>
        /// Keyed by identity and weakly held, so a collected input frees its entry; two equal but
        /// distinct objects get different keys.
        /// </summary>
        private readonly ConditionalWeakTable<object, string> _references = [];
        private string? _null;

        public string Get(T input, Func<string> create)
        {
            // All nulls of a type share one key.
            if (input is null) return _null ??= create();
            return typeof(T).IsValueType ? Value(input, create) : Reference(input, create);
        }

        /// <summary>Default equality and hash code of the boxed values.</summary>
        private sealed class ValueComparer : IEqualityComparer<object>
        {
            public static ValueComparer Instance { get; } = new();

            bool IEqualityComparer<object>.Equals(object? x, object? y) => EqualityComparer<object>.Default.Equals(x, y);
            int IEqualityComparer<object>.GetHashCode(object obj) => EqualityComparer<object>.Default.GetHashCode(obj);
        }

        private string Value(T input, Func<string> create)
        {
            object key = input;
            if (_values.TryGetValue(key, out var existing)) return existing;
            var created = create();
            _values.Add(key, created);
            return created;
        }

        private string Reference(T input, Func<string> create)
        {
            object key = input;
            if (_references.TryGetValue(key, out var existing)) return existing;
            var created = create();
            _references.Add(key, created);
            return created;
        }
    }
}

/// <summary>
/// Random 16-byte keys in Base64.
/// </summary>
public class RandomBase64PrimaryKeyGenerator : PrimaryKeyGenerator
{
    protected override string NextKey<T>()
    {
        Span<byte> data = stackalloc byte[16];
        System.Security.Cryptography.RandomNumberGenerator.Fill(data);
        return Convert.ToBase64String(data);
    }
}

/// <summary>
/// A new GUID for every key.
/// </summary>
public class RandomGuidPrimaryKeyGenerator : PrimaryKeyGenerator
{
    protected override string NextKey<T>() => Guid.NewGuid().ToString();
}

public class SharedIncrementPrimaryKeyGenerator : PrimaryKeyGenerator
{
    private int _next = 1;

    protected override string NextKey<T>() => $"{_next++}";
}
