/*
 * Builds a fixed intake sequence for a matter with no dice checks. It runs an initial conference
 * with the paralegal and client, files the engagement letter, receives the lender's overdue-loan
 * email with the loan file enclosed, and schedules the attorney's analysis of that file. Each
 * event is chained after the previous one through notBefore, and control always passes to
 * OnReviewed at the analysis end.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class DefaultReviewStep : ScenarioStep
{
    public ScenarioStep? OnReviewed { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
        Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        Person lender = matter.RoleAssignments[ContactRoles.Lender];
        CalendarEvent meeting = matter.Schedule("Initial conference", 6, [paralegal, matter.Client]);
        matter.AddDocument(Folders.Client_Documents, DocumentCategories.Agreement, "Engagement letter", matter.Client, meeting);
        CalendarEvent loanReceived = matter.ReceiveEmail(lender, attorney, "Loan file: payment(s) deemed overdue", notBefore: meeting.TillDate);
        DocumentFile loanFile = matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, "Copy of loan file", lender, loanReceived);
        // Links the loan-file document to the received email, so it is tied to that correspondence
        // as well as filed under Correspondence.
        matter.Enclose(loanReceived, loanFile);
        CalendarEvent analysis = matter.Schedule("Analyze loan file", 8, [attorney], notBefore: loanReceived.TillDate);
        return ScenarioStep.At(OnReviewed, analysis.TillDate);
    }
}
