/*
 * Simulates a home study. A caseworker is assigned, then intake, a birth-parent interview, a home
 * visit and a report are scheduled as a chain, each starting no earlier than the previous one
 * ends. The report event carries a charge and a filed report document. A charisma check on the
 * client chooses between a shorter debrief that raises satisfaction and a longer one that lowers
 * it, and the step hands off to OnStudied when the debrief ends.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Home study by a caseworker, followed by a debrief with the client.</summary>
public class HomeStudyStep : ScenarioStep
{
	/// <summary>What the parties do after Studied.</summary>
	public ScenarioStep? OnStudied { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person caseworker = matter.Assign(ContactRoles.Caseworker);
		Person birthParent = matter.RoleAssignments[ContactRoles.Birth_Parent];
		Person child = matter.RoleAssignments[ContactRoles.Child];
		// Intake may not start before seven days from the firm clock's current time, so the whole
		// chain begins at least a week out.
		CalendarEvent intake = matter.Schedule(null, 15, [caseworker, matter.Client], notBefore: matter.Firm.Clock.Now.AddDays(7));
		CalendarEvent parentInterview = matter.Schedule(null, 10, [caseworker, birthParent], notBefore: intake.TillDate);
		CalendarEvent homeVisit = matter.Schedule(null, 15, [caseworker, matter.Client, child], notBefore: parentInterview.TillDate);
		CalendarEvent report = matter.Schedule(null, 20, [caseworker], notBefore: homeVisit.TillDate);
		matter.Charge(report, null, 1, 1500m);
		matter.AddDocument(Folders.Discovery, DocumentCategories.Report,
			null, caseworker, report);
		// The outcome of the study shapes the debrief with the client.
		CalendarEvent debrief;
		if (matter.Firm.Dice.Check(matter.Client.Charisma, 10))
		{
			debrief = matter.Schedule(null, 5, [attorney, matter.Client], notBefore: report.TillDate,
				optional: OptionalPeople(matter));
			matter.ClientSatisfaction++;
		}
		else
		{
			debrief = matter.Schedule(null, 8, [attorney, matter.Client], notBefore: report.TillDate,
				optional: OptionalPeople(matter));
			matter.ClientSatisfaction--;
		}
		// Both branches assign debrief, so the next step always starts from whichever debrief was
		// scheduled.
		return ScenarioStep.At(OnStudied, debrief.TillDate);
	}
}
