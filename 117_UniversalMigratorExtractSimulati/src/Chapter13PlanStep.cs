/*
 * Simulates drafting and filing a Chapter 13 case. Documents are gathered, and the income and plan
 * payment figures are settled and tagged. The paralegal then prepares the schedules and the
 * attorney prepares the plan and the filing event, with each later event starting at the previous
 * one's TillDate. A failed intelligence check adds a redo and a revised plan version. The plan,
 * not the schedules, goes to ClientReview.Of; on acceptance the filing is prepared, charged and
 * possibly redone, recorded as matter.Filing, and both documents are handed to the step named by
 * OnFiled.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class Chapter13PlanStep : ScenarioStep {
    public ScenarioStep OnFiled {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney],
            paralegal = matter.RoleAssignments[Types.StaffRoles.Paralegal],
            accountant = matter.Assign(Types.ContactRoles.Accountant);
        Manifest.CalendarEvent gather_event = matter.Schedule(
                "Gather documents for Schedule of assets, liabilities, income, and expenses",
                10,
                [paralegal, accountant, matter.Client],
                null
            );

        // Existing field values win. Otherwise income comes from CaseFigures.MonthlyIncome, and
        // the payment is a quarter of it rounded to whole units with Math.Round's default banker's
        // rounding: income 2350 gives 587.5, which rounds to 588. Both values are then tagged
        // under the same names PlanPaymentsStep reads.
        decimal w = matter.Field("Income information")?.Amount ?? CaseFigures.MonthlyIncome(matter.Client),
            p = matter.Field("Plan payment")?.Amount ?? Math.Round(w * 0.25m, 0);
        matter.Tag("Income information", w, gather_event);
        matter.Tag("Plan payment", p, gather_event);

        Manifest.CalendarEvent prep_event = matter.Schedule(
                "Prepare Chapter 13 Schedule of assets, liabilities, income, and expenses",
                30,
                [paralegal],
                null,
                gather_event.TillDate
            );
        Manifest.DocumentFile schedules = matter.AddDocument(
            Folders.Pleadings,
            Types.DocumentCategories.Pleading,
            "Chapter 13 Schedule of Assets, Liabilities, Income, and Expenses",
            paralegal,
            prep_event
        );

        // prep_event is reused for the plan preparation, so the plan document and the filing event
        // are tied to this later event rather than to the schedules one.
        prep_event = matter.Schedule(
            "Prepare Chapter 13 plan and schedule meeting of creditors",
            16,
            [attorney],
            null,
            prep_event.TillDate
        );
        Manifest.DocumentFile plan = matter.AddDocument(
            Folders.Pleadings, Types.DocumentCategories.Administration,
            "Chapter 13 Plan", attorney, prep_event
        );

        Manifest.CalendarEvent filing_event = matter.Schedule(
                "File Chapter 13 petition",
                6,
                [attorney],
                null,
                prep_event.TillDate
            );
        if (!matter.Firm.Dice.Check(paralegal.Intelligence, 8)) {
            filing_event = matter.Schedule(
                    "Redo documents for Chapter 13",
                    8,
                    [paralegal],
                    null,
                    filing_event.TillDate
                );
            plan.AddVersion(
                "Rearranged assets into more exemptible groups",
                paralegal,
                filing_event
            );
        }

        return ClientReview.Of(
            matter, plan, attorney, filing_event.TillDate,
            // If they accept
            (Manifest.CalendarEvent accepted) => {
                Manifest.CalendarEvent info_time = matter.Schedule(
                        "Client uploads documents",
                        4,
                        [attorney, matter.Client],
                        null, accepted.TillDate
                    ),
                    paralegal_time = matter.Schedule(
                        "Prepare for filing",
                        3,
                        [paralegal],
                        null, info_time.TillDate
                    );

                matter.Charge(paralegal_time, "File filed using CM/ECF.", 1, 313);
                paralegal_time.WentWell = true;
                if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5)) {
                    paralegal_time = matter.Redo(
                        paralegal_time, "File rejected because of forgot filer attestations",
                        3, [paralegal]
                    );
                }
                matter.Filing = paralegal_time;

                // The creditors meeting step receives both the schedules and the plan, and it
                // forwards Input_Plan to confirmation only when it is non-null.
                ScenarioStep.Hand<CreditorsMeetingStep>((step) => {
                    step.Input_Schedules = schedules;
                    step.Input_Plan = plan;
                }, OnFiled);
                return ScenarioStep.At(OnFiled, paralegal_time.TillDate);
            }
        );
    }
}
