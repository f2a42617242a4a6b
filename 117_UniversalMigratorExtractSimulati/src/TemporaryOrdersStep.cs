/*
 * Simulates temporary orders in a family matter. A paralegal drafts the proposal. When it
 * completes, both incomes and a support figure are tagged. An attorney Charisma check against the
 * other side then chooses one of two paths. On success, a stipulation is reached and a signed
 * order issues, routing to OnAgreed. On failure, there is a hearing and a guardian ad litem
 * meeting, routing to OnOrdered. The Temporary_Order_Outcome tag written here raises the
 * difficulty in TrialStep's ruling.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class TemporaryOrdersStep : ScenarioStep {
	public ScenarioStep? OnAgreed { get; set; }

	public ScenarioStep? OnOrdered { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var paralegal = matter.RoleAssignments[ StaffRoles.Paralegal ];
		var respondent = matter.RoleAssignments[ ContactRoles.Respondent ];
		var child = matter.RoleAssignments[ ContactRoles.Child ];
		var otherSide = OtherSide.Of( matter );
		var proposal = matter.Schedule( "Proposed temporary orders", 10, [ paralegal ] );
		var proposed = matter.AddDocument(
			Folders.Orders,
			DocumentCategories.Order,
			"Proposed temporary orders",
			paralegal,
			proposal )!;
		return Defer( matter, proposal, () => {
			var myIncome = CaseFigures.MonthlyIncome( matter.Client );
			var theirIncome = CaseFigures.MonthlyIncome( respondent );
			matter.Tag( FieldNames.Client_Income, myIncome, proposal );
			matter.Tag( FieldNames.Respondent_Income, theirIncome, proposal );
			// Support is 20% of the income gap, rounded to whole units (decimal.Round defaults to
			// banker's rounding), with a floor of 100. For example, 5000 vs 3200 gives 1800 × 0.2
			// = 360, while 1000 vs 800 gives 40, which is raised to 100.
			var support = decimal.Max(
				100m,
				decimal.Round( decimal.Abs( myIncome - theirIncome ) * 0.2m, 0 ) );
			matter.Tag( FieldNames.Temporary_Support, support, proposal );

		var attorney = matter.RoleAssignments[ StaffRoles.Attorney ];
		// The DC is 10 plus the other side's Charisma modifier, with the attorney's proficiency
		// added as the third argument.
		if (
			matter.Firm.Dice.Check(
				attorney.Charisma,
				10 + matter.Firm.Dice.Modifier( otherSide.Charisma ),
				attorney.Proficiency( matter.PracticeArea ) ) ) {
			var agreement = matter.Schedule(
				"Stipulation and order re temporary support",
				5,
				[ attorney, otherSide ],
				notBefore: proposal.TillDate );
			var order = matter.Schedule(
				"Signed temporary order",
				2,
				[ paralegal ],
				notBefore: agreement.TillDate );
			proposed.AddVersion(
				"Executed temporary order",
				attorney,
				agreement );
			matter.AddDocument(
				Folders.Orders,
				DocumentCategories.Order,
				"Signed temporary order",
				paralegal,
				order );
			matter.Tag(
				FieldNames.Temporary_Order_Outcome,
				FieldValues.Agreed,
				order );
			return At( OnAgreed, order.TillDate );
		}
		// The judge and guardian are assigned only on this contested path.
		var judge = matter.Assign( ContactRoles.Judge );
		var guardian = matter.Assign( ContactRoles.Guardian_Ad_Litem );
		var appearance = matter.Schedule(
			"Hearing on temporary orders",
			20,
			[ attorney, matter.Client, respondent, judge ],
			OptionalPeople( matter ),
			proposal.TillDate.AddDays( 10 ) );
		var meeting = matter.Schedule(
			"Meeting with guardian ad litem",
			10,
			[ guardian, child ],
			notBefore: appearance.TillDate );
		matter.AddDocument(
			Folders.Orders,
			DocumentCategories.Order,
			"Temporary order",
			judge,
			appearance );
		matter.Tag(
			FieldNames.Temporary_Order_Outcome,
			FieldValues.Ordered,
			appearance );
		// The next step waits for the guardian meeting, which starts after the hearing, not for
		// the hearing itself.
		return At( OnOrdered, meeting.TillDate );
		} );
	}
}
