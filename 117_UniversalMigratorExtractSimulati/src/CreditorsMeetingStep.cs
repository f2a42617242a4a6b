/*
 * Simulates the meeting of creditors, held 30 days after the firm clock's current time with the
 * attorney, client, trustee and creditor. In the callback passed to Defer, a Wisdom check against
 * DC 9 decides the result. On success a short document review follows and, if a plan was supplied,
 * the plan is handed to the step named by OnExamined. On failure the meeting is continued, the
 * schedules get a revised version, client satisfaction drops by one, and the scenario moves to
 * OnContinued.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class CreditorsMeetingStep : ScenarioStep {
    public Manifest.DocumentFile Input_Schedules {
        get; set;
    }

    /// <summary>
    /// The repayment plan handed on to plan confirmation once the meeting of creditors
    /// has been examined. Left null when no plan is involved.
    /// </summary>
    public Manifest.DocumentFile Input_Plan {
        get; set;
    }

    public ScenarioStep OnExamined {
        get; set;
    }

    public ScenarioStep OnContinued {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney],
            trustee = matter.Assign(Types.ContactRoles.Bankruptcy_Trustee),
            creditor = matter.RoleAssignments[Types.ContactRoles.Creditor];
        Manifest.CalendarEvent meeting = matter.Schedule(
            "Creditors Meeting", 10,
            [attorney, matter.Client, trustee, creditor],
            OptionalPeople(matter),
            matter.Firm.Clock.Now.AddDays(30)
        );
        return Defer(matter, meeting, () => {
            // The attorney is looked up again inside the callback so that a reassignment made
            // before it runs is used.
            Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney];
            if (matter.Firm.Dice.Check(matter.Client.Wisdom, 9)) {
                Manifest.CalendarEvent document_review = matter.Schedule(
                        "Discuss documents at critical junctures of meeting with client",
                        3, [attorney, matter.Client], null, meeting.TillDate
                    );
                if (this.Input_Plan != null) {
                    // Copying the plan into a local keeps the hand-off lambda tied to this
                    // document. Without a plan, as when BankruptcySchedulesStep hands on only the
                    // schedules, no confirmation input is set.
                    Manifest.DocumentFile plan = this.Input_Plan;
                    ScenarioStep.Hand<ConfirmationStep>(
                        (step) => { step.Input_Plan = plan; },
                        this.OnExamined
                    );
                }
                return ScenarioStep.At(
                    OnExamined,
                    document_review.TillDate
                );
            } else {
                Manifest.CalendarEvent continued_time = matter.Schedule(
                    "Creditor meeting continued dues to something unclear in the Schedule of assets, liabilities, income, and expenses",
                    10, [attorney], null, meeting.TillDate
                );
                Input_Schedules.AddVersion(
                    "Revised to disclose something omitted, corrected something incorrect, or place something in a proper schedule of assets, liabilities, income, and expenses",
                    attorney, continued_time
                );
                matter.ClientSatisfaction -= 1;
                return ScenarioStep.At(OnContinued,
                    continued_time.TillDate);
            }
        });
    }
}
