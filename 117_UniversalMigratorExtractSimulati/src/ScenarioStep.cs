namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// One stop along a <see cref="Scenario"/>. Each step schedules its work on the
/// matter, which is recorded as a <see cref="MatterTask"/>, and decides the next
/// step, often by a roll of the dice.
/// </summary>
public abstract class ScenarioStep
{
    public abstract ScenarioStepResult Invoke(Matter matter);
    public required WorkflowStep WorkflowStep { get; init; }
    public int Continuances { get; set; }

    /// <summary>
    /// Starts at -1 so the first call always builds the list, whatever RolesVersion is.
    /// </summary>
    private int _optionalVersion = -1;
    private List<Person> _optional = [];

    /// <summary>
    /// Runs this step, then turns the work it scheduled, if any, into a
    /// <see cref="MatterTask"/>.
    /// </summary>
    public ScenarioStepResult Run(Matter matter)
    {
        // Only events added by Invoke are treated as this step's work, so the count is taken
        // first.
        var before = matter.Events.Count;
        var result = Invoke(matter);

        var scheduled = matter.Events.Skip(before).ToList();
        Open(matter, scheduled);

        return result;
    }

    // The work that defines the task is the last to finish, so its
    // decision runs once the task exists, and the task is closed by a staff
    // member who attended that work.
    private void Open(Matter matter, List<CalendarEvent> scheduled)
    {
        // With no work, the task has nothing to wait on and is completed at once by the assigned
        // staff member.
        var finishes = scheduled.Count == 0
            ? null
            : scheduled.MaxBy(x => x.TillDate);
        var assigned   = StaffFor(matter, scheduled);
        var wording    = ScenarioText.ProseVariant(WorkflowStep.Name);

        var task = new MatterTask
        {
            Matter     = matter,
            Wording    = wording,
            Name       = ScenarioText.Line(wording, assigned.WritingStyle, assigned.Dice, WorkflowStep.Name),
            AssignedTo = assigned,
            CreatedOn  = matter.Firm.Clock.Now,
            Work       = finishes
        };
        matter.Tasks.Add(task);

        if (finishes is null)
        {
            task.CompletedBy = assigned;
            return;
        }

        // The earlier handler is kept and chained, so a decision set by Defer still runs, after
        // the task is marked completed.
        var decide              = finishes.WhenDone;
        finishes.WhenDone       = () =>
        {
            task.CompletedBy = Closer(finishes, assigned);
            decide?.Invoke();
        };
    }

    // The first staff member the work requires is assigned; otherwise the
    // attorney, and otherwise any staff member on the matter.
    private static Staff StaffFor(Matter matter, List<CalendarEvent> scheduled)
    {
        foreach (var step in scheduled)
        foreach (var person in step.RequiredPeople)
            if (person is Staff staff) return staff;

        // Throws when the matter has no staff at all in any role.
        return (matter.RoleAssignments.GetValueOrDefault(StaffRoles.Attorney) as Staff)
               ?? matter.RoleAssignments.Values.OfType<Staff>().First();
    }

    // The assigned staff member closes the work if they attended it; otherwise
    // the first staff member at it does. No staff at it leaves the task with
    // the one assigned.
    private static Staff Closer(CalendarEvent work, Staff assigned)
        => work.RequiredPeople.Contains(assigned)
            ? assigned
            : work.RequiredPeople.OfType<Staff>().FirstOrDefault() ?? assigned;

    /// <summary>
    /// Continues with <paramref name="step"/> at <paramref name="when"/>.
    /// </summary>
    protected static ScenarioStepResult At(ScenarioStep? step, DateTime when)
        => new() { NextStep = step, NextStep_At = when };

    // Hands the work that decides this matter to the event itself: once the
    // work is done, decide, and continue with what comes back.
    protected ScenarioStepResult Defer(
        Matter matter, CalendarEvent work, Func<ScenarioStepResult> decide) => After(matter, work, decide);

    /// <summary>
    /// Decides the next step once <paramref name="work"/> is done rather than now.
    /// </summary>
    public static ScenarioStepResult After(
        Matter matter, CalendarEvent work, Func<ScenarioStepResult> decide)
    {
        // Any handler already on this work is replaced, not chained.
        work.WhenDone = () =>
        {
            // A matter that closed or was withdrawn in the meantime has
            // nothing more to do.
            if (matter.ClosedOn is not null || matter.WithdrawalDecision is not null) return;

            var result = decide();
            // A null NextStep adds nothing, so the matter simply stops there.
            if (result.NextStep is not null) matter.AddStep(result);
        };

        // Nothing of its own to go to; the work itself says when.
        return new() { NextStep = null, NextStep_At = work.TillDate };
    }

    // The output a later step consumes, wherever in the jurisdiction's
    // scenario that step happens to occur.
    protected static void Hand<TStep>(Action<TStep> give, params ScenarioStep?[] following)
        where TStep : ScenarioStep
    {
        // Distinct keeps a step listed more than once from being given the same output twice.
        foreach (var step in following.OfType<TStep>().Distinct())
            give(step);
    }

    /// <summary>
    /// The starting value of an input that an earlier step hands on (see <see cref="Hand{TStep}"/>)
    /// before this step runs; it stands empty until then.
    /// </summary>
    protected static T REQUIRED<T>() => default!;

    protected List<Person> OptionalPeople(Matter matter)
    {
        // The list is cached per step instance and rebuilt only when the matter's role assignments
        // change version; callers share it.
        if (_optionalVersion == matter.RolesVersion)
            return _optional;

        _optionalVersion = matter.RolesVersion;

        _optional =
        [
            ..WorkflowStep.OptionalStaffRoles
                .Concat(WorkflowStep.OptionalContactRoles)
                // Only those who were actually assigned.
                .Where(matter.RoleAssignments.ContainsKey)
                .Select(x => matter.RoleAssignments[x])
        ];
        return _optional;
    }
}
