/*
 * Records a deed with the registrar and verifies the recording. A paralegal Dexterity check
 * against 5 marks whether the submission went well; on failure Redo replaces the submission. The
 * verification, set at least 14 days after the submission ends, therefore follows the retry. The
 * deed's new version and the title certification are always added, and the first attempt's result
 * alone chooses OnRecorded or OnRerecorded.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class RecordingStep : ScenarioStep
{
    public DocumentFile? Input_Deed { get; set; }
    public ScenarioStep? OnRecorded { get; set; }
    public ScenarioStep? OnRerecorded { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        Person titleAgent = matter.RoleAssignments[ContactRoles.Title_Agent];
        CalendarEvent submission = matter.Schedule("Record deed with registrar", 3, [paralegal]);
        matter.Charge(submission, "Recording fee", 1m, 65m);
        bool success = matter.Firm.Dice.Check(paralegal.Dexterity, 5);
        submission.WentWell = success;

        if (!success)
        {
            submission = matter.Redo(submission, "Record deed with registrar again", 3, [paralegal], 1);
        }

        CalendarEvent followup = matter.Schedule("Verify recording of deed", 2, [paralegal], notBefore: submission.TillDate.AddDays(14));
        // Input_Deed must be set before Invoke runs, since it is dereferenced here without a null
        // check.
        Input_Deed!.AddVersion("Recorded Deed", paralegal, submission);
        matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, "Title certification", titleAgent, followup);
        return ScenarioStep.At(success ? OnRecorded : OnRerecorded, followup.TillDate);
    }
}
