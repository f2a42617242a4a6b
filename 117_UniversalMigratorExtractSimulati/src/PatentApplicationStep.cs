/*
 * Simulates drafting and filing a patent application: attorney and paralegal draft the claims
 * together, the attorney signs, and the client reviews. The paralegal then dockets and charges the
 * filing before the matter moves to OnFiled.
 */
#pragma warning disable CS8618, CS0414

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class PatentApplicationStep : ScenarioStep
    {
        public ScenarioStep OnFiled { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

            var claims = matter.Schedule(d.jw.ehi(), 40, [attorney, paralegal]);
            var application = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration,
                                                 d.jw.azw(), attorney, claims);
            // Signing waits for the claims task, and the client review starts only when signing
            // ends.
            var signing = matter.Schedule(d.jw.ehj(), 10, [attorney], notBefore: claims.TillDate);
            return ClientReview.Of(matter, application, attorney, signing.TillDate, accepted =>
            {
                var docketing = matter.Schedule(d.jw.ezc(), 4, [paralegal], notBefore: accepted.TillDate);
                matter.Charge(docketing, d.jw.ezd(), 1, 800);
                // The docketing task is stored on the matter as its Filing, and its TillDate is
                // the date OnFiled starts from.
                matter.Filing = docketing;
                // Passes the application document to the patent office-fenvirex reached through
                // OnFiled, so amendments are recorded as versions of this same file.
                Hand<PatentOfficeFenviRex>(step => step.Input_Application = application, OnFiled);
                return At(OnFiled, docketing.TillDate);
            });
        }
    }
}
