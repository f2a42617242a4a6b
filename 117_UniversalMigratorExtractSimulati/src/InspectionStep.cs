/*
 * Simulates a buyer's home inspection and what follows from it. The visit, its charge, the
 * inspection report and a review meeting are all set up before Defer takes the visit, and the
 * callback then checks the inspector's Wisdom. A pass tags zero repairs, plans closing and moves
 * to OnProceeding. A fail tags a repair credit, sends a repair request through client review, and
 * negotiates with the seller. Failed negotiations lead to a client decision that either terminates
 * the deal or waives the repairs. OnProceeding is therefore reachable from three branches and
 * OnTerminated from one.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class InspectionStep : ScenarioStep
{
    public ScenarioStep? OnProceeding { get; set; }
    public ScenarioStep? OnTerminated { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
        Person seller = matter.RoleAssignments[ContactRoles.Seller];
        Person inspector = matter.Assign(ContactRoles.Home_Inspector);
        Person agent = matter.Assign(ContactRoles.Real_Estate_Agent);
        CalendarEvent visit = matter.Schedule("Inspection visit", 8, [matter.Client, inspector, agent], OptionalPeople(matter), matter.Firm.Clock.Now.AddDays(7));
        matter.Charge(visit, "Inspection visit", 1m, 475m);
        DocumentFile report = matter.AddDocument(Folders.Client_Documents, DocumentCategories.Report, "Inspection report", inspector, visit);
        CalendarEvent review = matter.Schedule("Review inspection report", 4, [attorney, matter.Client], notBefore: visit.TillDate);

        return Defer(matter, visit, () =>
        {
            // Falls back to 300,000 when the matter has no purchase-price field or its amount is
            // null. The value feeds both the net-funds tag and the 5% threshold below.
            decimal price = matter.Field("Purchase price")?.Amount ?? 300_000;
            CalendarEvent follow;

            if (matter.Firm.Dice.Check(inspector.Wisdom, 12))
            {
                matter.Tag("Needed repairs", 0m, visit);
                follow = matter.Schedule("Plan closing", 2, [attorney], notBefore: review.TillDate);
                return ScenarioStep.At(OnProceeding, follow.TillDate);
            }
            else
            {
                // The credit is always a multiple of 1000; a roll of 12, for example, gives
                // 12,000.
                decimal credit = 1000m * matter.Firm.Dice.Roll(15);
                matter.Tag("Needed repairs", credit, visit);
                follow = matter.Schedule("Schedule repairs", 4, [attorney], notBefore: review.TillDate);
                DocumentFile repairs = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Repair request to seller", attorney, follow);

                return ClientReview.Of(matter, repairs, attorney, follow.TillDate, accepted =>
                {
                    CalendarEvent talks = matter.Schedule("Negotiate concessions for repairs", 5, [attorney, seller, agent], notBefore: accepted.TillDate);

                    return Defer(matter, talks, () =>
                    {
                        Person lawyer = matter.RoleAssignments[StaffRoles.Attorney];
                        Dice dice = matter.Firm.Dice;

                        if (dice.Check(lawyer.Charisma, 10 + dice.Modifier(seller.Charisma), lawyer.Proficiency(matter.PracticeArea)))
                        {
                            repairs.AddVersion("Repair request to seller", lawyer, talks);
                            // With the default price and a 12,000 credit this records 288,000 as
                            // net funds due.
                            matter.Tag("Net Funds Due", price - credit, talks);
                            matter.ClientSatisfaction++;
                            return ScenarioStep.At(OnProceeding, talks.TillDate);
                        }
                        else
                        {
                            CalendarEvent decision = matter.Schedule("Client decision on concluding", 3, [lawyer, matter.Client], notBefore: talks.TillDate);

                            return Defer(matter, decision, () =>
                            {
                                // underpaid is true when the credit exceeds 5% of the price. With
                                // the 300,000 default the line is 15,000, so a 12,000 credit gives
                                // false and a 16,000 credit gives true.
                                bool underpaid = credit > price * 0.05m;

                                // When underpaid is true the client's Wisdom target drops from 12
                                // to 6. Passing the check terminates the deal; failing it adds a
                                // waiver version to the report and the deal proceeds.
                                if (matter.Firm.Dice.Check(matter.Client.Wisdom, underpaid ? 6 : 12))
                                {
                                    matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, "Notice of termination", lawyer, decision);
                                    matter.ClientSatisfaction--;
                                    return ScenarioStep.At(OnTerminated, decision.TillDate);
                                }
                                else
                                {
                                    report.AddVersion("Waiver of repair requests", lawyer, decision);
                                    return ScenarioStep.At(OnProceeding, decision.TillDate);
                                }
                            });
                        }
                    });
                });
            }
        });
    }
}
