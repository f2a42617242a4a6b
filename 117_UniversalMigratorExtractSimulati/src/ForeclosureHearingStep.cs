/*
 * Handles a contested foreclosure hearing. The paralegal drafts and files the petition. A hearing
 * with attorney, client, lender, opposing counsel and judge is then set at least 30 days after the
 * draft ends. Defer receives the hearing and a callback that decides the outcome. Exactly one
 * order is filed either way, its title chosen by the result, and client satisfaction changes by
 * one in the matching direction.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class ForeclosureHearingStep : ScenarioStep
{
    public ScenarioStep? OnDismissed { get; set; }
    public ScenarioStep? OnJudgment { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
        Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        Person lender = matter.RoleAssignments[ContactRoles.Lender];
        Person judge = matter.Assign(ContactRoles.Judge);
        Person counsel = matter.Assign(ContactRoles.Opposing_Counsel);
        CalendarEvent draft = matter.Schedule("Draft foreclosure petition", 10, [paralegal]);
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, "Petition for foreclosure", paralegal, draft);
        CalendarEvent hearing = matter.Schedule("Foreclosure hearing", 15, [attorney, matter.Client, lender, counsel, judge], OptionalPeople(matter), notBefore: draft.TillDate.AddDays(30));

        return Defer(matter, hearing, () =>
        {
            Person lawyer = matter.RoleAssignments[StaffRoles.Attorney];
            // The target starts at 12 and is shifted by the Dice modifier for opposing counsel's
            // Intelligence. The opponent is the one captured at assignment, while the attorney is
            // read again from the role map when the callback runs.
            bool victory = matter.Firm.Dice.Check(lawyer.Intelligence, 12 + matter.Firm.Dice.Modifier(counsel.Intelligence), lawyer.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, victory ? "Order dismissing petition" : "Final judgment", judge, hearing);

            if (victory)
            {
                matter.ClientSatisfaction++;
            }
            else
            {
                matter.ClientSatisfaction--;
            }

            return ScenarioStep.At(victory ? OnDismissed : OnJudgment, hearing.TillDate);
        });
    }
}
