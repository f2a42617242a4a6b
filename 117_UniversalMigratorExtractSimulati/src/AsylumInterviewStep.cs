/*
 * Simulates the asylum officer interview. Preparation comes first, then an interview set 180 days
 * after it. The grant-or-referral decision is made in the callback passed to Defer with the
 * interview event, and it routes to OnGranted or OnReferred at the interview's TillDate.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class AsylumInterviewStep : ScenarioStep {
	public DocumentFile? Input_Application { get; set; }

	public ScenarioStep? OnGranted { get; set; }

	public ScenarioStep? OnReferred { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var lawyer = matter.RoleAssignments[ StaffRoles.Attorney ];
		var officer = matter.Assign( ContactRoles.Immigration_Officer );
		var preparation = matter.Schedule(
			"Asylum officer interview",
			8,
			[ lawyer, matter.Client ] );
		var interview = matter.Schedule(
			"Asylum interview",
			15,
			[ lawyer, matter.Client, officer ],
			OptionalPeople( matter ),
			preparation.TillDate.AddDays( 180 ) );
		return Defer( matter, interview, () => {
			var attorney = matter.RoleAssignments[ StaffRoles.Attorney ];
			// The client's Wisdom is checked against 12 plus the officer's Wisdom modifier minus
			// the attorney's Charisma modifier. For example, officer +2 and attorney +3 give DC
			// 11, so a persuasive attorney lowers the bar.
			var granted = matter.Firm.Dice.Check(
				matter.Client.Wisdom,
				12 + matter.Firm.Dice.Modifier( officer.Wisdom ) -
					matter.Firm.Dice.Modifier( attorney.Charisma ) );
			if ( granted ) {
				matter.AddDocument(
					Folders.Orders,
					DocumentCategories.Notice,
					"Asylum grant",
					officer,
					interview );
				// Input_Application must have been set, for example by BiometricsStep's hand-off,
				// or this dereference fails.
				Input_Application!.AddVersion(
					"Asylum grant recorded",
					officer,
					interview );
				matter.ClientSatisfaction++;
				return At( OnGranted, interview.TillDate );
			}
			matter.AddDocument(
				Folders.Correspondence,
				DocumentCategories.Notice,
				"Referral to immigration court",
				officer,
				interview );
			return At( OnReferred, interview.TillDate );
		} );
	}
}
