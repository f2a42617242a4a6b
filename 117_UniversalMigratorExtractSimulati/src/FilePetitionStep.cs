using UniversalMigrator.Extract.Simulation.AI.Properties;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI
{
    /// <summary>
    /// Files the petition with the court and records the filing. Filings that do not go through first time are
    /// refiled.
    /// </summary>
    public class FilePetitionStep : ScenarioStep
    {
        public ScenarioStep OnFiled { get; set; }
        public ScenarioStep OnResubmitted { get; set; }

        public override ScenarioStepResult Invoke(Matter matter)
        {
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

            var filing = matter.Schedule(FilePetitionStepResource.file_with_court_subject, 3, [paralegal]);
            matter.Charge(filing, FilePetitionStepResource.filing_fee_description, 1, 250);
            // One filing receipt is added to the pleadings for the filing.
            matter.AddDocument(Folders.Pleadings, DocumentCategories.Form, FilePetitionStepResource.filing_receipt_title, paralegal, filing);

            if (matter.Firm.Dice.Check(paralegal.Dexterity, 5))
            {
                // WentWell is set only on the first-try path; the refiled record is whatever Redo
                // returns.
                filing.WentWell = true;
                matter.Filing = filing;
                return At(OnFiled, filing.TillDate);
            }

            // A failed Dexterity check brings one refiling and no second fee, and Filing then
            // points to the refiled record.
            var refiled = matter.Redo(filing, FilePetitionStepResource.refile_subject, 3, [paralegal], 1);
            matter.Filing = refiled;
            return At(OnResubmitted, refiled.TillDate);
        }
    }
}
