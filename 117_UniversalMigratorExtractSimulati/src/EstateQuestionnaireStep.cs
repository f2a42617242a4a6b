/*
 * Runs the estate-questionnaire stage. A check on the client's Constitution against 8 decides the
 * path. On failure only a chasing email is sent, 5 days from now, and `OnOverdue` follows. On
 * success the client fills the form, returns it attached to an email, and enters the data with the
 * paralegal before `OnCompleted`.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The <i>Estate Questionnaire</i>: an information request, answered and returned, or left to lapse.
/// </summary>
public class EstateQuestionnaireStep : ScenarioStep
{
    public ScenarioStep OnCompleted { get; set; } = null!;
    public ScenarioStep OnOverdue { get; set; } = null!;

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8))
        {
            // No form document is created on this path.
            var chase = matter.SendEmail(paralegal, matter.Client, T.estate_questionnaire, 1, matter.Firm.Clock.Now.AddDays(5));
            return At(OnOverdue, chase.TillDate);
        }

        var preparing = matter.Schedule(T.estate_questionnaire___preparation, 10, [matter.Client]);
        var form = matter.AddDocument(Folders.Client_Documents, DocumentCategories.Form, T.estate_questionnaire, matter.Client, preparing);
        var received = matter.ReceiveEmail(matter.Client, paralegal, T.estate_questionnaire__completed_and_returned, preparing.TillDate, document: form);
        // Data entry starts when the returned email arrives, and may include optional people.
        var entering = matter.Schedule(T.estate_questionnaire___entering_estate_data, 10, [paralegal, matter.Client], OptionalPeople(matter), received.TillDate);
        return At(OnCompleted, entering.TillDate);
    }
}
