/*
 * Runs the estate-inventory stage. The paralegal marshals and values assets, which tags the matter
 * with an estate value and produces a schedules document. The attorney files it, with a revision
 * first when the paralegal's check fails. After client review, drafting with the client and a
 * copy-to-heirs activity lead to `OnFiled`. Each activity is chained by `notBefore` to the end of
 * the previous one.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The decedent's assets are marshalled, valued, and inventoried; the schedules are filed with
/// the probate court and <i>copy</i>d to the <i>Heir</i>s.
/// </summary>
public class EstateInventoryStep : ScenarioStep
{
    public ScenarioStep OnFiled { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var marshalling = matter.Schedule(T.estate_inventory___marshalling_and_valuation, 20, [paralegal]);
        // Net worth is floored at 25000 and then multiplied by `Roll(3)`. For example, a net worth
        // of 10000 with a roll of 2 gives 50000.
        var value = Math.Max(matter.Client.NetWorth, 25000) * matter.Firm.Dice.Roll(3);
        matter.Tag(T.estate_valuation, value, marshalling);
        var inventory = matter.AddDocument(Folders.Discovery, DocumentCategories.Administration, T.schedules_of_assets_and_liabilities, paralegal, marshalling);

        var filing = matter.Schedule(T.estate_inventory___preparing_and_filing_the_schedules, 5, [attorney], notBefore: marshalling.TillDate);
        // On a failed check `filing` is replaced by the revision, so client review waits for it.
        if (!matter.Firm.Dice.Check(paralegal.Intelligence, 7))
        {
            filing = matter.Schedule(T.estate_inventory___revisions, 6, [paralegal], notBefore: filing.TillDate);
            inventory.AddVersion(T.filing_copy, paralegal, filing);
        }
        return ClientReview.Of(matter, inventory, paralegal, filing.TillDate, accepted =>
        {
            var drafting = matter.Schedule(T.estate_inventory___drafting_the_inventory_schedules, 3, [attorney, matter.Client], notBefore: accepted.TillDate);
            var filed = matter.Schedule(T.estate_inventory___filed_and_copied_to_heirs, 2, [paralegal], notBefore: drafting.TillDate);
            return At(OnFiled, filed.TillDate);
        });
    }
}
