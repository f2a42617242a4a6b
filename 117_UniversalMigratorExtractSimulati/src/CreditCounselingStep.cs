/*
 * Simulates the client's credit counseling class. The class is scheduled and charged, and the
 * callback passed to Defer decides the outcome with a Constitution check against DC 8. On failure
 * the paralegal emails a reminder five days after the class and the scenario moves to OnOverdue.
 * On success the client's certificate is stored and emailed to the paralegal, the paralegal
 * reconsiders existing documents, and the scenario moves to OnCompleted.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class CreditCounselingStep : ScenarioStep {
    public ScenarioStep OnCompleted {
        get; set;
    }

    public ScenarioStep OnOverdue {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        Manifest.Person paralegal = matter.RoleAssignments[Types.StaffRoles.Paralegal];

        Manifest.CalendarEvent counsel_course = matter.Schedule(
            "Complete credit counseling class",
            10, [matter.Client]
        );
        matter.Charge(counsel_course, "Class", 1, 50);
        return Defer(matter, counsel_course, () => {
            if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8)) {
                Manifest.CalendarEvent email_overdue = matter.SendEmail(
                        paralegal, matter.Client,
                        "Please finish credit counseling",
                        1, counsel_course.TillDate.AddDays(5)
                    );

                return ScenarioStep.At(OnOverdue, email_overdue.TillDate);
            } else {
                Manifest.DocumentFile certificate = matter.AddDocument(
                    Folders.Client_Documents,
                    Types.DocumentCategories.Certificate,
                    "Credit counseling certificate",
                    matter.Client, counsel_course
                );
                // The email is received at the class's end, and the reconsideration starts from
                // the email's end, so OnCompleted is reached only after both.
                Manifest.CalendarEvent email_event = matter.ReceiveEmail(
                        matter.Client, paralegal,
                        "Here's my credit counseling certificate",
                        counsel_course.TillDate, certificate
                    );
                Manifest.CalendarEvent filing_event = matter.Schedule(
                    "Reconsider existing documents",
                    2, [paralegal], null, email_event.TillDate
                );
                return ScenarioStep.At(
                    OnCompleted,
                    filing_event.TillDate
                );
            }
        });
    }
}
