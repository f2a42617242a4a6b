/*
 * Takes a denial through client counsel and an appeal packet. A meeting with the client comes
 * first, then a paralegal prepares the appeal and the packet goes to client review. Only when the
 * review's callback receives an accepted entry is a holding entry scheduled, stored on
 * matter.Filing, and OnAppealed started at its TillDate.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class DenialReviewStep : ScenarioStep
{
    public ScenarioStep? OnAppealed { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var council = matter.Schedule(R(270615), 3, [attorney, matter.Client]);
        matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, R(270616), matter.Client, council);
        var appealing = matter.Schedule(R(270617), 5, [paralegal],
            notBefore: council.TillDate);
        var packet = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, R(270618), paralegal,
            appealing);
        return ClientReview.Of(matter, packet, paralegal, appealing.TillDate, accepted =>
        {
            var holding = matter.Schedule(R(270619), 2, [paralegal],
                notBefore: accepted.TillDate);
            // Overwrites any earlier value of matter.Filing with this holding entry.
            matter.Filing = holding;
            return At(OnAppealed, holding.TillDate);
        });
    }
}
