/*
 * Simulates a trial. Exhibits, attorney prep and client briefing are chained in order, and the
 * trial is set 30 days after the briefing. It also records the trial, adds a clerk charge, and
 * files the pretrial statement and memorandum against their prep events. Ruling, run through Defer
 * on the trial, tags the outcomes. A win goes to OnFavorableRuling after a follow-up. A loss is
 * followed by a review, then Appeal.Offer, which is given both exits.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class TrialStep : ScenarioStep {
	public ScenarioStep? OnFavorableRuling { get; set; }

	public ScenarioStep? OnAdverseRuling { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var lawyer = matter.RoleAssignments[ StaffRoles.Attorney ];
		var paralegal = matter.RoleAssignments[ StaffRoles.Paralegal ];
		// Trial attendance uses the Respondent role, but Ruling takes the opponent for the DC from
		// OtherSide.Of.
		var otherSide = matter.RoleAssignments[ ContactRoles.Respondent ];
		var judge = matter.Assign( ContactRoles.Judge );
		var finalize = matter.Schedule( "Finalize exhibits", 30, [ paralegal ] );
		var prep = matter.Schedule( "Trial prep", 40, [ lawyer ], notBefore: finalize.TillDate );
		var briefing = matter.Schedule( "Client trial preparation", 10, [ lawyer, matter.Client ], notBefore: prep.TillDate );
		var trial = matter.Schedule(
			"Trial",
			60,
			[ lawyer, matter.Client, otherSide, judge ],
			OptionalPeople( matter ),
			briefing.TillDate.AddDays( 30 ) );
		matter.RecordTrial( trial );
		matter.Charge(
			trial,
			"Document clerk",
			1,
			350 );
		matter.AddDocument(
			Folders.Pleadings,
			DocumentCategories.Pleading,
			"Pretrial statement",
			paralegal,
			finalize );
		matter.AddDocument(
			Folders.Work_Product,
			DocumentCategories.Memorandum,
			"Trial memorandum",
			lawyer,
			prep );
		return Defer( matter, trial, () => Ruling( matter, trial, judge ) );
	}

	private ScenarioStepResult Ruling( Matter matter, CalendarEvent trial, Person judge ) {
		var otherSide = OtherSide.Of( matter );
		var lawyer = matter.RoleAssignments[ StaffRoles.Attorney ];
		matter.AddDocument(
			Folders.Orders,
			DocumentCategories.Order,
			"Ruling",
			judge,
			trial );
		// A judge-ordered temporary order, as tagged by TemporaryOrdersStep, adds 4 to the DC. For
		// example, an opponent modifier of +1 makes it 10 + 4 + 1 = 15 instead of 11.
		var bonus = matter.Field( FieldNames.Temporary_Order_Outcome )?.Text == FieldValues.Ordered
			? 4
			: 0;
		var succeeded = matter.Firm.Dice.Check(
			lawyer.Intelligence,
			10 + bonus + matter.Firm.Dice.Modifier( otherSide.Intelligence ),
			lawyer.Proficiency( matter.PracticeArea ) );
		// Custody_Outcome uses Granted/Denied only when a Child role is assigned and
		// Guilty/Not_Guilty otherwise. Trial_Outcome is tagged with Guilty/Not_Guilty in every
		// case.
		var outcome = !matter.RoleAssignments.ContainsKey( ContactRoles.Child )
			? succeeded ? FieldValues.Guilty : FieldValues.Not_Guilty
			: succeeded ? FieldValues.Granted : FieldValues.Denied;
		matter.Tag( FieldNames.Trial_Outcome, succeeded ? FieldValues.Guilty : FieldValues.Not_Guilty, trial );
		matter.Tag( FieldNames.Custody_Outcome, outcome, trial );
		if ( succeeded ) {
			var follow = matter.Schedule(
				"Post-trial follow-up",
				3,
				[ lawyer, matter.Client ],
				notBefore: trial.TillDate );
			matter.ClientSatisfaction++;
			return At( OnFavorableRuling, follow.TillDate );
		}
		var review = matter.Schedule(
			"Review of adverse result",
			8,
			[ lawyer, matter.Client ],
			notBefore: trial.TillDate );
		matter.ClientSatisfaction--;
		// After a loss, the appeal decision waits on the review event. Appeal.Offer receives both
		// exits, so it can still reach OnFavorableRuling.
		return Defer( matter, review, () => Appeal.Offer(
			matter,
			lawyer,
			judge,
			review,
			OnFavorableRuling,
			OnAdverseRuling ) );
	}
}
