namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Represents a category of legal matters a firm handles - both a category and a
/// template for creating matters in that category.
/// </summary>
public partial record MatterType
{
    public required string Name { get; init; }
    public required PracticeArea PracticeArea { get; init; }

    /// <summary>
    /// The role the client plays on this kind of matter (e.g., Client,
    /// Plaintiff).
    /// </summary>
    public required PersonRole ClientRole { get; init; }
    public required IReadOnlyList<PersonRole> RequiredStaffRoles { get; init; }
    public required IReadOnlyList<PersonRole> RequiredContactRoles { get; init; }
    public required IReadOnlyList<PersonRole> OptionalStaffRoles { get; init; }
    public required IReadOnlyList<PersonRole> OptionalContactRoles { get; init; }

    public required decimal Retainer { get; init; }

    public FeeArrangement Arrangement { get; init; }
    /// <summary>
    /// An explicit arrangement wins; Unspecified falls back to the practice area's default.
    /// </summary>
    public FeeArrangement Billing => Arrangement != FeeArrangement.Unspecified
        ? Arrangement
        : BillingFor(PracticeArea);

    /// <summary>
    /// One fifth for workers' compensation, one third otherwise; on a 75000 recovery the third is
    /// 25000.
    /// </summary>
    public decimal ContingentShare => PracticeArea == PracticeAreas.Workers_Compensation
        ? 0.20M
        : 0.3333333333333333333333333333M;


    // MARK: Typical outcomes

    /// <summary>
    /// The recovery a lawyer typically fights for on a matter of this kind - what
    /// the client hopes to receive.
    /// </summary>
    public decimal TypicalRecovery =>
        PracticeArea == PracticeAreas.Workers_Compensation ? 40000M :
        Name == d.jw.azo() ? 250000M :
        75000M;

    /// <summary>
    /// How many days a matter of this kind <i>usually</i> runs before it's
    /// resolved. 0 means we don't know the type, so callers should fall back to
    /// <see cref="DefaultExpectedDays"/>.
    /// </summary>
    public int UsualDays { get; init; } = 0;

    /// <summary>
    /// How long we <i>expect</i> a matter of this kind to run: its usual length,
    /// or a rough guess by practice area when we don't know it.
    /// </summary>
    public int ExpectedDays => UsualDays > 0 ? UsualDays : DefaultExpectedDays;

    /// <summary>
    /// The deadline to file for injury cases.
    /// </summary>
    public int FilingDeadlineDays =>
        PracticeArea == PracticeAreas.Personal_Injury ? 730 :
        Name == d.jw.azp() || Name == d.jw.azq() ? 730 :
        Name == d.jw.azr() ? 1095 :
        Name == d.jw.azs() || Name == d.jw.azt() || Name == d.jw.azu() ? 1460 :
        0;

    public required Func<Workflow> CreateWorkflow { get; init; }

    /// <summary>
    /// Applies this template to a matter: the client gets their role, a
    /// realistic set of staff and contacts is seated in, and the matter is
    /// opened with its initial step.
    /// </summary>
    public void Initialize(Firm firm, Matter matter)
    {
        matter.Give(ClientRole, matter.Client);

        if (RequiredStaffRoles.Contains(StaffRoles.Attorney))
        {
            firm.PlaceAttorney(matter);
        }

        // The client and attorney are skipped here because they were seated above; a role listed
        // as both staff and contact is filled from staff.
        foreach (var role in RequiredStaffRoles.Concat(RequiredContactRoles).
            Where(x => (x != ClientRole) && (x != StaffRoles.Attorney)))
        {
            var person = RequiredStaffRoles.Contains(role)
                ? (Person)firm.StaffForNewCase(role, PracticeArea)
                : firm.PersonFor(role, PracticeArea);
            matter.Give(role, person);
        }

        // Optional staff are seated only when the firm returns someone, so a matter may lack any
        // of these roles. Optional contact roles are never filled here.
        foreach (var role in OptionalStaffRoles)
        {
            var optional = firm.StaffForNewCase(role, PracticeArea);
            if (optional != null)
            {
                matter.Give(role, (Person)optional);
            }
        }

        // Scenarios must be added before the entry step is queued, so the first step refers to a
        // scenario the matter already holds.
        var workflow = CreateWorkflow();
        matter.Scenarios.AddRange(workflow.Scenarios);
        matter.AddStep(new ScenarioStepResult
        {
            NextStep = workflow.Entry,
            NextStep_At = firm.Clock.Now,
        });
    }

    /// <summary>
    /// Criminal defense, immigration and bankruptcy are flat fee; personal injury and workers'
    /// compensation are contingent; every other area is hourly.
    /// </summary>
    static FeeArrangement BillingFor(PracticeArea practiceArea)
    {
        return practiceArea == PracticeAreas.Criminal_Defense ||
            practiceArea == PracticeAreas.Immigration ||
            practiceArea == PracticeAreas.Bankruptcy
            ? FeeArrangement.Flat
            : (practiceArea == PracticeAreas.Personal_Injury ||
                practiceArea == PracticeAreas.Workers_Compensation
                ? FeeArrangement.Contingent
                : FeeArrangement.Hourly);
    }

    /// <summary>
    /// The checks run in order, so a name match on the first line outranks the immigration rule,
    /// while immigration outranks the later names. 540 days is the fallback for everything else.
    /// </summary>
    int DefaultExpectedDays =>
        Name == d.jw.azv() ? 2000 :
        PracticeArea == PracticeAreas.Immigration ? 900 :
        Name == d.jw.azw() ? 800 :
        Name == d.jw.azx() || Name == d.jw.azy() || Name == d.jw.azz() ? 700 :
        540;
}
