/*
 * Runs a criminal trial as a chain of scheduled events (brief, motions, pre-trial, trial), each
 * starting when the one before ends. After the trial, a detained client may get one continuance,
 * which re-enters this step through the Continuances branch. Otherwise Verdict sets the attorney's
 * charisma against a target raised by the prosecutor's, and routes to OnAcquitted or OnConvicted.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>A jury — or, if the client is detained and cannot hold out, a continuance first.
/// The attorney's charisma against the prosecutor's is what a jury is actually deciding on.</summary>
public class CriminalTrialStep : ScenarioStep
{
    public int Difficulty { get; init; } = 11;

    /// <summary>
    /// When Charge keeps this default, event titles use a fixed text; any other value is appended
    /// to a prefix instead.
    /// </summary>
    public string Charge { get; init; } = d.jw.aqi();

    public ScenarioStep? OnAcquitted { get; set; }

    public ScenarioStep? OnConvicted { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
        var judge = matter.Assign(ContactRoles.Judge);
        // Detention is read by comparing a text field with one fixed value; a missing field gives
        // false.
        var detained = matter.Field(d.jw.dsz())?.Text == d.jw.dta();

        // Continuances is raised only by the continuance path below, so this branch runs on
        // re-entry: a reset hearing 21 days after the current clock, whose callback goes straight
        // to Verdict without the detention check.
        if (Continuances > 0)
        {
            var resetHearing = matter.Schedule(
                Charge == d.jw.aqi() ? d.jw.dtc() : d.jw.dtb() + Charge, 80,
                [attorney, matter.Client, judge, prosecutor], OptionalPeople(matter),
                matter.Firm.Clock.Now.AddDays(21));
            matter.RecordTrial(resetHearing);

            return Defer(matter, resetHearing, () => Verdict(matter, resetHearing, judge, prosecutor));
        }

        var brief = matter.Schedule(d.jw.dtd(), 30, [paralegal]);
        // A detained client gets the other motions title and 90 instead of 60, and the trial below
        // starts 45 rather than 30 days after pre-trial ends.
        var motions = matter.Schedule(detained ? d.jw.dtf() : d.jw.dte(), detained ? 90 : 60,
            [attorney], null, brief.TillDate);
        var preTrial = matter.Schedule(d.jw.dtg(), 10,
            [attorney, matter.Client], null, motions.TillDate);

        var trial = matter.Schedule(
            Charge == d.jw.aqi() ? d.jw.ddt() : d.jw.dth() + Charge, 80,
            [attorney, matter.Client, judge, prosecutor], OptionalPeople(matter),
            preTrial.TillDate.AddDays(detained ? 45 : 30));

        matter.RecordTrial(trial);
        matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, d.jw.dti(), paralegal, brief);
        matter.Charge(brief, d.jw.dtj(), 2m, 40m);
        matter.Charge(trial, d.jw.dql(), 1m, 350m);

        return Defer(matter, trial, () =>
        {
            // A detained client who cannot hold out gets one continuance;
            // the second time around he goes to trial regardless.
            if (detained && Continuances == 0 && !matter.Firm.Dice.Check(matter.Client.Constitution, 12))
            {
                Continuances++;
                // A short event 14 days after the trial ends; At(this, ...) returns to this same
                // step at its end, now with Continuances at 1.
                var again = matter.Schedule(d.jw.enl(), 2, [attorney], null,
                    trial.TillDate.AddDays(14));

                return At(this, again.TillDate);
            }

            return Verdict(matter, trial, judge, prosecutor);
        });
    }

    /// <summary>
    /// Records an order, then decides. Example: with Difficulty 11 and a prosecutor modifier of +2,
    /// the attorney's charisma check runs against 13, with proficiency in the practice area added
    /// to the call.
    /// </summary>
    private ScenarioStepResult Verdict(
        Matter matter, CalendarEvent trial, Person judge, Person prosecutor)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];

        matter.AddDocument(Folders.Orders, DocumentCategories.Order, d.jw.dtk(), judge, trial);

        var contested = Difficulty + matter.Firm.Dice.Modifier(prosecutor.Charisma);

        if (matter.Firm.Dice.Check(attorney.Charisma, contested, attorney.Proficiency(matter.PracticeArea)))
        {
            var verdict = matter.Schedule(d.jw.dtl(), 3,
                [attorney, matter.Client], null, trial.TillDate);

            matter.AddDocument(Folders.Orders, DocumentCategories.Order, d.jw.dtm(), judge, trial);
            matter.ClientSatisfaction++;

            return At(OnAcquitted, verdict.TillDate);
        }

        // On conviction, a motion hearing comes 14 days after the trial and sentencing follows it;
        // OnConvicted starts when sentencing ends.
        var motion = matter.Schedule(d.jw.dtn(), 5,
            [attorney, matter.Client, judge, prosecutor], null, trial.TillDate.AddDays(14));
        var sentencing = matter.Schedule(d.jw.dto(), 5, [attorney, matter.Client], null,
            motion.TillDate);

        matter.AddDocument(Folders.Orders, DocumentCategories.Order, d.jw.dtp(), judge, motion);
        matter.ClientSatisfaction--;

        return At(OnConvicted, sentencing.TillDate);
    }
}
