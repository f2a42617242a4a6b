/*
 * Chains the inventory work in order: the paralegal assembles valuations with the client, the
 * attorney reviews from the end of that work, and the resulting inventory document goes to client
 * review. The filing and then the claims filing are scheduled only inside the acceptance callback,
 * each starting no earlier than the previous one ends. OnFiled follows at the end of the claims
 * filing.
 */
using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Assembling, reviewing and filing the inventory of the estate, followed by filing the claims against the estate.
/// </summary>
public class ConservatorshipInventoryStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

        var assembleWork = matter.Schedule(Steps.Analyze_Estate_and_Collect_Valuations, 16, [paralegal, matter.Client]);
        // The inventory document is tied to the assembly work, so it is created before the
        // attorney's review is scheduled.
        var inventory = matter.AddDocument(Folders.Discovery, DocumentCategories.Administration, InventoryCaption(), paralegal, assembleWork);

        var reviewWork = matter.Schedule(Steps.Attorney_Review_of_Inventory_for_Unencumbered_Estate, 4, [attorney], notBefore: assembleWork.TillDate);

        return ClientReview.Of(matter, inventory, paralegal, reviewWork.TillDate, accepted =>
        {
            var filing = matter.Schedule(Steps.File_Inventory_of_Unencumbered_Estate_and_Pay_Wait_Fee, 3, [attorney, matter.Client], notBefore: accepted.TillDate);
            var resolve = matter.Schedule(Steps.File_Caring_Claims_Against_the_Estate, 2, [paralegal], notBefore: filing.TillDate);
            return ScenarioStep.At(OnFiled, resolve.TillDate);
        });
    }
}
