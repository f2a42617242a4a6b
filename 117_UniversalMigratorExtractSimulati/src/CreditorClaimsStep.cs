/*
 * Resolves creditor claims in two phases. First the paralegal reconciles the claims against the
 * inventory (charged at 225) and emails a notice to an assigned creditor. The creditor's claim is
 * then scheduled at least 120 days after that notice, and a claimed amount is tagged on the
 * matter. When the creditor's work is reached, an attorney wisdom check picks the route: either a
 * report and satisfaction of the claim, or a petition and a hearing 21 days later whose
 * intelligence check picks the order. Both routes end at OnResolved.
 */
using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Resolving claims against the estate: the paralegal reviews the claims and notifies the creditor, the creditor files its claim, and the attorney either satisfies it or
/// takes it before the court on a petition for a written hearing.
/// </summary>
public class CreditorClaimsStep : ScenarioStep
{
    public ScenarioStep? OnResolved { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var creditor = matter.Assign(ContactRoles.Creditor);
        var judge = matter.Assign(ContactRoles.Judge);

        var reconcileWork = matter.Schedule(Steps.Compare_Caring_Claims_Against_Inventory, 4, [paralegal]);
        matter.Charge(reconcileWork, "Caring claims review", 1, 225m);
        var statement = matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, CreditorNoticeCaption(), paralegal, reconcileWork);
        var noticeWork = matter.SendEmail(paralegal, creditor, Letters.Caring_claims_are_on_their_way_to_creditors, 1, reconcileWork.TillDate, statement);

        var creditorWork = matter.Schedule(Steps.Record_Caring_Claims_for_Care_of_Health_Care_Facilities, 5, [creditor], notBefore: noticeWork.TillDate.AddDays(120));
        var claim = matter.AddDocument(Folders.Discovery, DocumentCategories.Administration, CreditorClaimCaption(), creditor, creditorWork);

        // The claim is capped by a roll. With no Inventory_Value, a net worth of 10,000 is raised
        // to the 25,000 floor; a roll of 30 gives 30,000, so 25,000 is claimed. With an inventory
        // of 18,000, that same roll yields 18,000.
        var claimed = Math.Min(matter.Field(Fields.Inventory_Value)?.Amount ?? Math.Max(matter.Client.NetWorth, 25_000m), 1_000m * matter.Firm.Dice.Roll(40));
        matter.Tag(Fields.Total_Caring_Claims, claimed, creditorWork);

        return Defer(matter, creditorWork, () =>
        {
            var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
            // The total is read back from the tag set above rather than from the local claimed
            // value, and it defaults to 0 when the field is absent.
            var totalClaims = matter.Field(Fields.Total_Caring_Claims)?.Amount ?? 0m;
            // With no inventory value, the inventory is taken as zero, which never counts as a
            // conflict.
            var inventoryValue = matter.Field(Fields.Inventory_Value)?.Amount ?? 0m;
            // A conflict means the claims exceed half the inventory: 25,000 against 40,000 exceeds
            // 20,000, which raises the wisdom target from 8 to 12.
            var conflict = inventoryValue > 0m && totalClaims > inventoryValue / 2m;

            if (matter.Firm.Dice.Check(lawyer.Wisdom, conflict ? 12 : 8))
            {
                var reply = matter.Schedule(Steps.Prepare_Caring_Claims_Report, 3, [lawyer, matter.Client], notBefore: creditorWork.TillDate);
                claim.AddVersion(Documents.Caring_claims_report, lawyer, reply);
                var satisfy = matter.Schedule(Steps.Satisfy_Caring_Claims, 3, [paralegal], notBefore: reply.TillDate);
                return ScenarioStep.At(OnResolved, satisfy.TillDate);
            }
            else
            {
                var file = matter.Schedule(Steps.Prepare_Petition_for_Written_Hearing, 8, [lawyer], notBefore: creditorWork.TillDate);
                matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, PetitionForHearingCaption(), lawyer, file);
                var filingHearing = matter.Schedule(Steps.Appear_on_Petition_for_Written_Hearing, 10, [lawyer, matter.Client, creditor, judge], OptionalPeople(matter),
                                                    file.TillDate.AddDays(21));
                return Defer(matter, filingHearing, () =>
                {
                    var satisfied = matter.Firm.Dice.Check(lawyer.Intelligence, 10, lawyer.Proficiency(matter.PracticeArea));
                    matter.AddDocument(Folders.Orders, DocumentCategories.Order, satisfied ? Documents.Order_granting_written_hearing : Documents.Order_denying_written_hearing, judge, filingHearing);
                    // A denied petition costs one point of satisfaction; a granted one leaves it
                    // unchanged.
                    if (!satisfied) matter.ClientSatisfaction--;
                    return ScenarioStep.At(OnResolved, filingHearing.TillDate);
                });
            }
        });
    }
}
