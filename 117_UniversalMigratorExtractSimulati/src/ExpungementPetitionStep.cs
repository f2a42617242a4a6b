/*
 * Drafts the petition and has the attorney review it. It then hands the petition to
 * ClientReview.Of with the review's end date, and the callback receives the accepted event.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Drafts and files the petition once the client has reviewed it, and sends it
/// to the prosecutor.</summary>
public class ExpungementPetitionStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];

        var drafting = matter.Schedule(d.jw.duh(), 10, [paralegal]);
        var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, d.jw.dui(), paralegal, drafting);
        var review = matter.Schedule(d.jw.duj(), 4, [attorney], null, drafting.TillDate);

        return ClientReview.Of(matter, petition, paralegal, review.TillDate, accepted =>
        {
            // Filing starts when the client's acceptance ends and is charged with 1m and 150m. It
            // is stored as matter.Filing, and the petition is emailed to the prosecutor before
            // OnFiled.
            var filing = matter.Schedule(d.jw.enx(), 3, [paralegal], null, accepted.TillDate);
            matter.Charge(filing, d.jw.eny(), 1m, 150m);
            matter.Filing = filing;

            var letter = matter.SendEmail(paralegal, prosecutor, d.jw.enz(), 1, filing.TillDate, petition);

            return At(OnFiled, letter.TillDate);
        });
    }
}
