/*
 * Builds the petition in a strict sequence, each piece scheduled no earlier than the previous
 * one's TillDate. First the assigned physician prepares a report with the protected person, then
 * the paralegal prepares the petition, and then the attorney reviews it. The petition goes to a
 * client review that starts from the end of the attorney's review. On acceptance the petition is
 * filed with a 250 filing fee charged, the filing is stored on the matter, and an email carrying
 * the petition goes to the protected person. OnFiled is reached when that email work ends.
 */
using UniversalMigrator.Extract.Simulation.Data;
using UniversalMigrator.Extract.Simulation.Situation;
using UniversalMigrator.Extract.Simulation.Storylines;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The physician's report and the petition for appointment of a voluntary temporary guardian are prepared. The attorney reviews, and once the client accepts, the paralegal
/// files the petition and lets the protected person know.
/// </summary>
public class ConservatorshipPetitionStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var client = matter.RoleAssignments[ContactRoles.Protected_Person];
        var guardian = matter.Assign(ContactRoles.Physician);

        var intakeWork = matter.Schedule(Steps.Prepare_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian, 6, [guardian, client]);
        matter.AddDocument(Folders.Client_Documents, DocumentCategories.Report, CaptionNoteForPetition(), guardian, intakeWork);

        var partitionWork = matter.Schedule(Steps.Prepare_Service_of_Process_for_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian, 12, [paralegal],
                                            notBefore: intakeWork.TillDate);
        var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, PetitionCaption(), paralegal, partitionWork);

        var signWork = matter.Schedule(Steps.Attorney_Review_of_Petition_for_Appointment_of_a_Voluntary_Temporary_Guardian, 4, [attorney], notBefore: partitionWork.TillDate);

        return ClientReview.Of(matter, petition, paralegal, signWork.TillDate, accepted =>
        {
            var filing = matter.Schedule(Steps.File_Petition_and_Pay_Filing_Fee, 3, [paralegal], notBefore: accepted.TillDate);
            matter.Charge(filing, "Filing fee", 1, 250m);
            matter.Filing = filing;
            // The email starts from filing.TillDate, so the protected person is told only after
            // the filing work ends, with the petition attached.
            var emailWork = matter.SendEmail(paralegal, client, Letters.We_have_filed_the_petition_for_your_case_manager_now, 1, filing.TillDate, petition);
            return ScenarioStep.At(OnFiled, emailWork.TillDate);
        });
    }
}
