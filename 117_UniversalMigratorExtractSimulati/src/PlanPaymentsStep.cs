/*
 * Simulates the Chapter 13 repayment period. Payments through the trustee run for 2 plus Roll(3)
 * years from the firm clock, and the outcome is decided in the callback passed to Defer. The ratio
 * of plan payment to income sets the DC of the client's Constitution check. Failing it leads to a
 * trustee motion, a hearing 21 days later and a dismissal order. Passing it stores the trustee's
 * notice of final cure and closes the case.
 */
using Manifest = UniversalMigrator.Extract.Simulation.AI;
using Types = UniversalMigrator.Extract.Simulation.AI;

namespace UniversalMigrator.Extract.Simulation.AI;

public class PlanPaymentsStep : ScenarioStep {
    public ScenarioStep OnCompleted {
        get; set;
    }

    public ScenarioStep OnDefaulted {
        get; set;
    }

    public override ScenarioStepResult Invoke(Manifest.Matter matter) {
        Manifest.Person attorney = matter.RoleAssignments[Types.StaffRoles.Attorney],
            paralegal = matter.RoleAssignments[Types.StaffRoles.Paralegal],
            trustee = matter.Assign(Types.ContactRoles.Bankruptcy_Trustee),
            judge = matter.Assign(Types.ContactRoles.Judge);

        int years = 2 + matter.Firm.Dice.Roll(3);
        Manifest.CalendarEvent payments_event = matter.Schedule(
            "Plan payments through trustee",
            4,
            [matter.Client, trustee],
            null,
            matter.Firm.Clock.Now.AddYears(years)
        );
        matter.Tag("Plan payment months", years, "Months of payments", payments_event);
        matter.Tag("Plan payment made", payments_event);
        return Defer(matter, payments_event, () => {
            // Values come from the fields Chapter13PlanStep tags. Missing ones default to a
            // payment of 500 and an income four times the payment, and zero income gives a ratio
            // of 0 so nothing is divided by zero.
            decimal p = matter.Field("Plan payment")?.Amount ?? 500,
                w = matter.Field("Income information")?.Amount ?? (p * 4),
                r = w == 0 ? 0 : p / w;
            // A heavier burden raises the DC. A payment of 500 on income of 2000 is 0.25 and needs
            // 11; 800 on 2000 is 0.40 and needs 14; anything below 0.25 needs 9.
            int dc = r >= 0.40m ? 14 : r >= 0.25m ? 11 : 9;
            if (!matter.Firm.Dice.Check(matter.Client.Constitution, dc)) {
                Manifest.CalendarEvent trustee_moves = matter.Schedule(
                    "File motion to dismiss because client missed plan payments",
                    4, [trustee], null, payments_event.TillDate
                );
                Manifest.CalendarEvent hearing = matter.Schedule(
                    "Hearing considering trustee's motion to dismiss",
                    6, [attorney, matter.Client, trustee, judge],
                    null,
                    trustee_moves.TillDate.AddDays(21)
                );
                matter.AddDocument(
                    Folders.Orders,
                    Types.DocumentCategories.Order,
                    "Order dismissing client's petition",
                    judge, hearing
                );
                matter.ClientSatisfaction -= 1;
                return ScenarioStep.At(OnDefaulted, hearing.TillDate);
            } else {
                matter.AddDocument(
                    Folders.Client_Documents,
                    Types.DocumentCategories.Notice,
                    "Notice of final cure from trustee",
                    trustee, payments_event
                );
                Manifest.CalendarEvent plan_complete = matter.Schedule(
                    "Close case",
                    2, [paralegal, matter.Client], null, payments_event.TillDate
                );
                return ScenarioStep.At(OnCompleted, plan_complete.TillDate);
            }
        });
    }
}
