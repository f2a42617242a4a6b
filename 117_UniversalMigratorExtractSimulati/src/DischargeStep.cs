/*
 * Simulates the end of a case. The client's financial management course is scheduled and charged,
 * then nested Defer callbacks decide whether the client finishes it and whether the case is
 * discharged or dismissed. A failed Constitution check against DC 8 sends a reminder email seven
 * days after the course and moves to OnOverdue. Otherwise the certificate is stored and the
 * trustee's report is scheduled 14 days after the course. A second callback on that report then
 * picks dismissal or discharge, each with its order 21 days after the report and a one-point
 * change in client satisfaction.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class DischargeStep : ScenarioStep {
    public ScenarioStep OnDischarged {
        get; set;
    }

    public ScenarioStep OnDismissed {
        get; set;
    }

    public ScenarioStep OnOverdue {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        // The trustee is read from RoleAssignments rather than assigned like the judge, so this
        // step relies on a trustee assigned earlier in the matter.
        Manifest.Person paralegal = matter.RoleAssignments[Types.StaffRoles.Paralegal],
            trustee = matter.RoleAssignments[Types.ContactRoles.Bankruptcy_Trustee],
            judge = matter.Assign(Types.ContactRoles.Judge);

        Manifest.CalendarEvent course_event = matter.Schedule(
            "Complete course in personal financial management",
            8, [matter.Client], null
        );
        matter.Charge(course_event, "Course", 1, 35);
        return Defer(matter, course_event, () => {
            Manifest.CalendarEvent email_overdue;
            // Just the usual forgetfulness
            if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8)) {
                email_overdue = matter.SendEmail(
                        paralegal, matter.Client,
                        "Waiting for education course certificate",
                        1, course_event.TillDate.AddDays(7)
                    );

                return ScenarioStep.At(OnOverdue, email_overdue.TillDate);
            } else {
                matter.AddDocument(
                    Folders.Client_Documents,
                    Types.DocumentCategories.Certificate,
                    "Education course certificate",
                    matter.Client, course_event
                );
                Manifest.CalendarEvent report = matter.Schedule(
                        "Report limit complete, file for discharge",
                        8, [trustee], null, course_event.TillDate.AddDays(14)
                    );
                matter.AddDocument(
                    Folders.Discovery,
                    Types.DocumentCategories.Administration,
                    "Report limit complete",
                    trustee, report
                );
                // The discharge decision waits on the report event, so it runs in its own callback
                // after the report.
                return Defer(matter, report, () => {
                    Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney];
                    // Here a passed check leads to dismissal, so the trustee's Charisma against DC
                    // 18 sets how often a case is dismissed. A failed check falls through to
                    // discharge.
                    if (matter.Firm.Dice.Check(trustee.Charisma, 18)) {
                        // bankruptcy case is dismissed instead of discharged
                        Manifest.CalendarEvent order_dismissed = matter.Schedule(
                            "Draft order dismissing case",
                            10,
                            [attorney, matter.Client, trustee, judge],
                            null, report.TillDate.AddDays(21)
                        );
                        matter.AddDocument(
                            Folders.Orders,
                            Types.DocumentCategories.Order,
                            "Order dismissing case", judge, order_dismissed
                        );
                        matter.ClientSatisfaction -= 1;
                        return ScenarioStep.At(OnDismissed, order_dismissed.TillDate);
                    }
                    Manifest.CalendarEvent order_discharged = matter.Schedule(
                        "Draft order discharging case",
                        3, [judge], null, report.TillDate.AddDays(21)
                    );
                    matter.AddDocument(
                        Folders.Orders,
                        Types.DocumentCategories.Order,
                        "Order discharging case",
                        judge, order_discharged
                    );
                    // Tie up filing
                    Manifest.CalendarEvent close_case = matter.Schedule(
                        "Close the case",
                        3, [attorney, matter.Client], null, order_discharged.TillDate
                    );
                    // OnDischarged is reached when the case-closing event ends, and that event
                    // starts only once the discharge order's event ends.
                    matter.ClientSatisfaction += 1;
                    return ScenarioStep.At(OnDischarged, close_case.TillDate);
                });
            }
        });
    }
}
