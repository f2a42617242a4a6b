/*
 * Sends a termination demand to the employer and negotiates a settlement if the employer is
 * persuaded. The attorney drafts a letter that must pass client review, then emails it to the
 * employer starting from the accepted review's TillDate. The deferred closure after sending
 * decides the outcome. A refusal goes to OnRefused with no document and no change in satisfaction,
 * while success schedules a negotiation 14 days after sending.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class TerminationDemandStep : ScenarioStep
{
    public ScenarioStep? OnSettled { get; set; }
    public ScenarioStep? OnRefused { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var employer = matter.RoleAssignments[ContactRoles.Employer];
        var drafting = matter.Schedule(R(270609), 12, [attorney]);
        var letter = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, R(270610), attorney, drafting);
        return ClientReview.Of(matter, letter, attorney, drafting.TillDate, accepted =>
        {
            var sending = matter.SendEmail(attorney, employer, R(270611), 2, accepted.TillDate,
                document: letter);
            return Defer(matter, sending, () =>
            {
                var attorney = matter.RoleAssignments[StaffRoles.Attorney];
                if (!matter.Firm.Dice.Check(attorney.Charisma,
                    difficulty:       11 + matter.Firm.Dice.Modifier(employer.Charisma),
                    bonus: attorney.Proficiency(matter.PracticeArea)))
                {
                    return At(OnRefused, sending.TillDate);
                }
                var negotiation = matter.Schedule(R(270612), 10, [attorney, matter.Client, employer],
                    OptionalPeople(matter), sending.TillDate.AddDays(14));
                // The paralegal drafts the agreement and the client adds a second version, both
                // tied to the negotiation entry. That entry is then recorded as the settlement
                // before satisfaction rises by one.
                var drafted = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, R(270613), paralegal,
                    negotiation);
                drafted.AddVersion(R(270614), matter.Client, negotiation);
                matter.RecordSettlement(negotiation);
                matter.ClientSatisfaction += 1;
                return At(OnSettled, negotiation.TillDate);
            });
        });
    }
}
