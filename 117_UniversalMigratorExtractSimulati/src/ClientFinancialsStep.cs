/*
 * Runs the financial-disclosure stage of a matter, in which a client constitution check chooses
 * one of two outcomes. On failure, only a late follow-up email is sent. On success, it schedules
 * the records request, the client's document and delivery email, and a joint investigation
 * meeting, each starting after the previous one's TillDate. It then tags both parties' monthly
 * incomes for later steps to read.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The paralegal asks the client to provide a current financial
/// statement and supporting documents; the client's constitution decides
/// whether the request is collected or runs overdue.
/// </summary>
public class ClientFinancialsStep : ScenarioStep
{
	public ScenarioStep OnCollected { get; set; }
	public ScenarioStep OnOverdue { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

		// A failed check skips all scheduling and tagging. The overdue branch starts at the
		// TillDate of an email dated at least five days from now.
		if (!matter.Firm.Dice.Check(matter.Client.Constitution, difficulty: 8))
		{
			var latefollowUp = matter.SendEmail(paralegal, matter.Client,
				Strings.Outdated_statement_returned_with_new_form,
				tenths: 1, notBefore: matter.Firm.Clock.Now.AddDays(5));
			return ScenarioStep.At(OnOverdue, when: latefollowUp.TillDate);
		}

		var request = matter.Schedule(
			Strings.Request_Financial_Statement_and_Records,
			tenths: 20, [matter.Client]);
		var requested = matter.AddDocument(Folders.Client_Documents,
			DocumentCategories.Financial_Record, Strings.Prepare_Documents,
			matter.Client, work: request);
		var delivery = matter.ReceiveEmail(matter.Client, paralegal,
			Strings.Acknowledge_Receipt_Of_Financial_Statement,
			notBefore: request.TillDate, document: requested);

		var collect = matter.Schedule(
			Strings.Investigate_Income_Expenses_and_Property,
			tenths: 10, [paralegal, matter.Client],
			optional: OptionalPeople(matter),
			notBefore: delivery.TillDate);
		// When no Respondent is assigned, the client stands in as the opposing party, so both
		// income tags then hold the client's own figure.
		var opposing = matter.RoleAssignments.TryGetValue(ContactRoles.Respondent, out var respondent)
			? respondent
			: matter.Client;
		// Both income tags are tied to the request work item rather than to the later meeting.
		matter.Tag(Strings.Obligee_Monthly_Income, CaseFigures.MonthlyIncome(matter.Client), request);
		matter.Tag(Strings.Obligor_Monthly_Income, CaseFigures.MonthlyIncome(opposing), request);
		return ScenarioStep.At(OnCollected, collect.TillDate);
	}
}
