/*
 * Simulates a mediation. A mediator is assigned and the attorney writes a prebrief memo. The
 * session with client, respondent and mediator is set at least 14 days after the prebrief, and it
 * is charged. The outcome is decided inside nested Defer callbacks, so each check runs only after
 * the event it follows, and any failed check ends at OnImpasse.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Mediation session between the parties, ending in settlement or impasse.</summary>
public class MediationStep : ScenarioStep
{
	/// <summary>What the parties do after Settled.</summary>
	public ScenarioStep? OnSettled { get; set; }
	/// <summary>What the parties do after Impasse.</summary>
	public ScenarioStep? OnImpasse { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		Person respondent = matter.RoleAssignments[ContactRoles.Respondent];
		Person mediator = matter.Assign(ContactRoles.Mediator);
		CalendarEvent prebrief = matter.Schedule(null, 10, [attorney]);
		matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum,
			null, attorney, prebrief);
		// the mediation session itself.
		CalendarEvent mediation = matter.Schedule(null, 40, [attorney, matter.Client, respondent, mediator], notBefore: prebrief.TillDate.AddDays(14),
			optional: OptionalPeople(matter));
		matter.Charge(mediation, null, 2, 200m);
		return Defer(matter, mediation, () =>
		{
		// A failed wisdom check by the mediator ends at impasse when the session ends, with no
		// client review scheduled.
		if (!matter.Firm.Dice.Check(mediator.Wisdom, 9)) return ScenarioStep.At(OnImpasse, mediation.TillDate);
		CalendarEvent review = matter.Schedule(null, 4, [attorney, matter.Client], notBefore: mediation.TillDate);
		return Defer(matter, review, () =>
		{
		// Even after a successful session, the client can reject the terms at the review; the
		// review is then tagged and the step reaches impasse.
		if (!matter.Firm.Dice.Check(matter.Client.Wisdom, 9))
		{
			matter.Tag(null, (string?)null, review);
			return ScenarioStep.At(OnImpasse, review.TillDate);
		}
		CalendarEvent report = matter.Schedule(null, 2, [paralegal], notBefore: review.TillDate);
		// The agreement is authored by the mediator and tied to the session itself, while the tag
		// and the settlement are tied to the paralegal's later report.
		matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement,
			null, mediator, mediation);
		matter.Tag(null, (string?)null, report);
		matter.RecordSettlement(report);
		matter.ClientSatisfaction++;
return ScenarioStep.At(OnSettled, report.TillDate);
		});
		});
	}
}
