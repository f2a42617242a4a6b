/*
 * Simulates preparing and filing an asylum application. The statement, assembly and review are
 * chained so each starts only after the previous one's TillDate. A failed paralegal Intelligence
 * check adds a correction pass. Client review then gates mailing. On acceptance, the application
 * document is handed to a BiometricsStep routed through OnFiled, and control moves to OnFiled when
 * the mailing ends.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class AsylumApplicationStep : ScenarioStep {
	public ScenarioStep? OnFiled { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var lawyer = matter.RoleAssignments[ StaffRoles.Attorney ];
		var paralegal = matter.RoleAssignments[ StaffRoles.Paralegal ];
		var statement = matter.Schedule(
			"Asylum statement",
			12,
			[ lawyer, matter.Client ] );
		var assemble = matter.Schedule(
			"Assemble asylum application",
			20,
			[ paralegal ],
			notBefore: statement.TillDate );
		var application = matter.AddDocument(
			Folders.Pleadings,
			DocumentCategories.Administration,
			"Asylum application",
			paralegal,
			assemble )!;
		var review = matter.Schedule(
			"Review asylum application",
			6,
			[ lawyer ],
			notBefore: assemble.TillDate );
		// On a failed DC 8 check, review is reassigned to the correction event, so the client
		// review waits for the correction and not for the original review.
		if ( !matter.Firm.Dice.Check( paralegal.Intelligence, 8 ) ) {
			review = matter.Schedule(
				"Correct asylum application",
				8,
				[ paralegal ],
				notBefore: review.TillDate );
			application.AddVersion(
				"Corrected asylum application",
				paralegal,
				review );
		}
		return ClientReview.Of( matter, application, paralegal, review.TillDate, accepted => {
			var filing = matter.Schedule(
				"Mail asylum application",
				3,
				[ paralegal ],
				notBefore: accepted.TillDate );
			matter.Charge(
				filing,
				"Copy of asylum application",
				80,
				0.25m );
			matter.Filing = filing;
			// This passes the application document on so that biometrics can later forward it to
			// the asylum and naturalization interviews.
			Hand<BiometricsStep>( step => step.Input_Filing = application, OnFiled );
			return At( OnFiled, filing.TillDate );
		} );
	}
}
