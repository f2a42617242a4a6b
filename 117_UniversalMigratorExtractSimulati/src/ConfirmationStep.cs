/*
 * Simulates the Chapter 13 plan confirmation hearing. A creditor's objection is scheduled 21 days
 * from the firm clock, and the hearing 14 days after the objection ends. The outcome is decided in
 * the callback passed to Defer. A passed check yields a confirming order; a first failure produces
 * a revised plan version and moves to OnContinued, and a later failure produces a denial order.
 * Attempts lives on the step instance, so a later invocation of the same instance uses the lower
 * second-attempt DC.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class ConfirmationStep : ScenarioStep {
    public Manifest.DocumentFile Input_Plan {
        get; set;
    }

    public int Attempts {
        get; set;
    }

    public ScenarioStep OnConfirmed {
        get; set;
    }

    public ScenarioStep OnContinued {
        get; set;
    }

    public ScenarioStep OnDenied {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney],
            creditor = matter.RoleAssignments[Types.ContactRoles.Creditor],
            trustee = matter.Assign(Types.ContactRoles.Bankruptcy_Trustee),
            judge = matter.Assign(Types.ContactRoles.Judge);

        Manifest.CalendarEvent file_objection = matter.Schedule(
            "File objection to Statement of intentions",
            6, [creditor], null,
            matter.Firm.Clock.Now.AddDays(21)
        );
        matter.AddDocument(
            Folders.Pleadings,
            Types.DocumentCategories.Motions,
            "Objection to Statement of intentions",
            creditor, file_objection
        );
        Manifest.CalendarEvent hearing = matter.Schedule(
            "Hearing to confirm plan",
            10,
            [attorney, matter.Client, trustee, creditor, judge],
            OptionalPeople(matter),
            file_objection.TillDate.AddDays(14)
        );
        return Defer(matter, hearing, () => {
            // The attorney is read again here instead of reusing the one captured above, so a
            // reassignment made before the callback runs decides the check.
            Manifest.Person actually_attorney = matter.RoleAssignments[Types.StaffRoles.Attorney];
            // Each earlier attempt lowers the DC by 4, and the creditor's Charisma modifier raises
            // it. With a +2 modifier, the first hearing needs 13 and the second needs 9.
            int confirm_dc = 11 - 4 * Attempts + matter.Firm.Dice.Modifier(creditor.Charisma);
            if (matter.Firm.Dice.Check(actually_attorney.Intelligence, confirm_dc, actually_attorney.Proficiency(matter.PracticeArea))) {
                matter.AddDocument(
                    Folders.Orders,
                    Types.DocumentCategories.Order,
                    "Order confirming plan",
                    judge, hearing
                );
                matter.ClientSatisfaction += 1;
                return ScenarioStep.At(OnConfirmed, hearing.TillDate);
            }
            else if (Attempts == 0) {
                Manifest.CalendarEvent redo_event = matter.Schedule(
                    "Review order denying plan, review hearing transcript for critical details",
                    8, [actually_attorney], null, hearing.TillDate
                );
                Input_Plan.AddVersion(
                    "Revised plan",
                    actually_attorney,
                    redo_event
                );
                // Only the first failure takes this branch. Setting Attempts to 1 sends any
                // further failure to the denial branch.
                Attempts = 1;
                return ScenarioStep.At(OnContinued, redo_event.TillDate);
            }
            // Proposed amendments didn't solve the problems.
            else {
                matter.AddDocument(
                    Folders.Orders,
                    Types.DocumentCategories.Order,
                    "Order denying plan",
                    judge, hearing
                );
                matter.ClientSatisfaction -= 1;
                return ScenarioStep.At(OnDenied, hearing.TillDate);
            }
        });
    }
}
