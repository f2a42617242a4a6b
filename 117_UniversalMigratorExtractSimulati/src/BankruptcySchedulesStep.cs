/*
 * Simulates preparing and filing a matter's bankruptcy schedules. A paralegal drafts the schedules
 * document, and an attorney filing event follows it. A failed intelligence check inserts a redo
 * that adds a revised version of the schedules. The draft then goes through ClientReview.Of, whose
 * accept callback schedules the client's uploads and the filing, records the charge, and may redo
 * a rejected filing. The final filing event becomes matter.Filing, the schedules document is
 * handed on to the step named by OnFiled, and that step is reached when the filing ends.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class BankruptcySchedulesStep : ScenarioStep {
    public ScenarioStep OnFiled {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney],
            paralegal = matter.RoleAssignments[Types.StaffRoles.Paralegal];
        Manifest.CalendarEvent prep_event = matter.Schedule(
                "Schedule of assets, liabilities, income, and expenses",
                40,
                [paralegal],
                null
            );
        Manifest.DocumentFile schedules = matter.AddDocument(
            Folders.Pleadings,
            Types.DocumentCategories.Pleading,
            "Schedule of Assets, Liabilities, Income, and Expenses",
            paralegal,
            prep_event
        );
        Manifest.CalendarEvent filing_event = matter.Schedule(
                "File schedules of assets, liabilities, income, and expenses",
                10,
                [attorney],
                null,
                prep_event.TillDate
            );

        // On a failed check the redo is chained after the planned filing and replaces
        // filing_event, so the client review below starts from the redo's end instead of the
        // original filing's end.
        if (!matter.Firm.Dice.Check(paralegal.Intelligence, 8)) {
            filing_event = matter.Schedule(
                    "Redo documents of assets, liabilities, income, and expenses",
                    10,
                    [paralegal],
                    null,
                    filing_event.TillDate
                );
            schedules.AddVersion(
                "Rearranged assets into more exemptible groups",
                paralegal,
                filing_event
            );
        }

        return ClientReview.Of(
            matter, schedules, paralegal, filing_event.TillDate,
            // If they accept
            (Manifest.CalendarEvent accepted) => {
                Manifest.CalendarEvent info_time = matter.Schedule(
                        "Client uploads documents",
                        5,
                        [attorney, matter.Client],
                        null, accepted.TillDate
                    ),
                    filing_time = matter.Schedule(
                        "File schedules of assets, liabilities, income, and expenses",
                        3,
                        [paralegal],
                        null, info_time.TillDate
                    );

                matter.Charge(filing_time, "File filed using CM/ECF.", 1, 338);
                filing_time.WentWell = true;
                // WentWell is set before the dexterity check. A failed check swaps in the event
                // returned by Redo, and that event is the one stored as matter.Filing and used as
                // the hand-off time.
                if (!matter.Firm.Dice.Check(paralegal.Dexterity, 5)) {
                    filing_time = matter.Redo(
                        filing_time, "File rejected because of forgot filer attestations",
                        3, [paralegal]
                    );
                }
                matter.Filing = filing_time;

                ScenarioStep.Hand<CreditorsMeetingStep>((step) => {
                    step.Input_Schedules = schedules;
                }, OnFiled);
                return ScenarioStep.At(OnFiled, filing_time.TillDate);
            }
        );
    }
}
