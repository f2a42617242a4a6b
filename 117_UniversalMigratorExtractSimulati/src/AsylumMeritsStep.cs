/*
 * Simulates the removal merits hearing, set 365 days after case preparation. The attorney's
 * Intelligence check decides whether the judge's order is an asylum decision or a removal order.
 * Control then goes to OnGranted or OnDenied.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class AsylumMeritsStep : ScenarioStep {
	public ScenarioStep? OnGranted { get; set; }

	public ScenarioStep? OnDenied { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var lawyer = matter.RoleAssignments[ StaffRoles.Attorney ];
		// This reads the officer from existing assignments instead of calling Assign, so the
		// matter must already have one, as AsylumInterviewStep assigns.
		var officer = matter.RoleAssignments[ ContactRoles.Immigration_Officer ];
		var judge = matter.Assign( ContactRoles.Judge );
		var prepare = matter.Schedule( "Prepare removal case", 16, [ lawyer ] );
		var hearing = matter.Schedule(
			"Merits hearing",
			25,
			[ lawyer, matter.Client, judge, officer ],
			OptionalPeople( matter ),
			prepare.TillDate.AddDays( 365 ) );
		return Defer( matter, hearing, () => {
			var attorney = matter.RoleAssignments[ StaffRoles.Attorney ];
			// The DC is 12 plus the officer's Intelligence modifier, and the attorney's
			// practice-area proficiency is passed as a third argument.
			var granted = matter.Firm.Dice.Check(
				attorney.Intelligence,
				12 + matter.Firm.Dice.Modifier( officer.Intelligence ),
				attorney.Proficiency( matter.PracticeArea ) );
			matter.AddDocument(
				Folders.Orders,
				DocumentCategories.Order,
				granted ? "Asylum decision" : "Removal order",
				judge,
				hearing );
			if ( granted ) {
				matter.ClientSatisfaction++;
			}
			return At( granted ? OnGranted : OnDenied, hearing.TillDate );
		} );
	}
}
