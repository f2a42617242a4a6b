/*
 * Runs a loan-modification attempt for a borrower. The paralegal and client draft a hardship
 * application, and the callback given to Defer checks the client's Constitution. A failed check
 * ends in an apology email and OnOverdue, without any application being filed. Otherwise the
 * application goes through client review and is emailed to the lender, and a lender decision is
 * scheduled at least 30 days after submission. An attorney Charisma check against the lender then
 * chooses between a forbearance agreement with revised loan terms (OnModified) and a denial letter
 * (OnDenied).
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class LossMitigationStep : ScenarioStep
{
    public ScenarioStep? OnModified { get; set; }
    public ScenarioStep? OnDenied { get; set; }
    public ScenarioStep? OnOverdue { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        Person lender = matter.RoleAssignments[ContactRoles.Lender];
        CalendarEvent draft = matter.Schedule("Draft hardship application", 10, [paralegal, matter.Client]);

        return Defer(matter, draft, () =>
        {
            if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8))
            {
                CalendarEvent submission = matter.SendEmail(paralegal, matter.Client, "Record of apology", 1, draft.TillDate);
                return ScenarioStep.At(OnOverdue, submission.TillDate);
            }

            DocumentFile application = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, "Loan modification application", paralegal, draft);
            return ClientReview.Of(matter, application, paralegal, draft.TillDate, accepted =>
            {
                // The application document is passed along with the email, which cannot start
                // before the client review's accepted event ends.
                CalendarEvent submitted = matter.SendEmail(paralegal, lender, "Loan modification application (copy)", 2, accepted.TillDate, application);
                CalendarEvent decision = matter.Schedule("Await modification decision", 6, [lender], notBefore: submitted.TillDate.AddDays(30));

                return Defer(matter, decision, () =>
                {
                    Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
                    Dice dice = matter.Firm.Dice;

                    // The target is 12 plus the lender's Wisdom modifier. Only the success branch
                    // raises client satisfaction; a denial leaves it unchanged.
                    if (dice.Check(attorney.Charisma, 12 + dice.Modifier(lender.Wisdom), attorney.Proficiency(matter.PracticeArea)))
                    {
                        matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Forbearance agreement", lender, decision);
                        CalendarEvent rewrite = matter.Schedule("Revise loan terms", 4, [attorney, matter.Client], notBefore: decision.TillDate);
                        matter.ClientSatisfaction++;
                        return ScenarioStep.At(OnModified, rewrite.TillDate);
                    }
                    else
                    {
                        matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Loan modification denial", lender, decision);
                        return ScenarioStep.At(OnDenied, decision.TillDate);
                    }
                });
            });
        });
    }
}
