/*
 * Simulates the biometrics appointment, booked at least 21 days after the firm clock's current
 * time. If the client passes a Constitution check, it records the report and hands the petition
 * and any filing to the follow-up interview steps. A failed check sends a reminder and routes to
 * OnMissed. The second failure ends the path instead.
 */
using UniversalMigrator.Extract.Simulation;
namespace UniversalMigrator.Extract.Simulation.AI;

public class BiometricsStep : ScenarioStep {
	public DocumentFile? Input_Petition { get; set; }

	public DocumentFile? Input_Filing { get; set; }

	public ScenarioStep? OnCompleted { get; set; }

	public ScenarioStep? OnMissed { get; set; }

	/// <summary>
	/// Attempts lives on the step instance, so the count survives repeated Invoke calls on the same
	/// object.
	/// </summary>
	public int Attempts { get; set; }

	public override ScenarioStepResult Invoke( Matter matter ) {
		var paralegal = matter.RoleAssignments[ StaffRoles.Paralegal ];
		var officer = matter.Assign( ContactRoles.Immigration_Officer );
		var visit = matter.Schedule(
			"Biometrics appointment",
			3,
			[ matter.Client, officer ],
			notBefore: matter.Firm.Clock.Now.AddDays( 21 ) );
		return Defer( matter, visit, () => {
			if ( !matter.Firm.Dice.Check( matter.Client.Constitution, 8 ) ) {
				Attempts++;
				// On the second failure no next step is given (At(null)). The Missed_Biometrics
				// tag and the satisfaction drop are tied to a deposition event.
				if ( Attempts >= 2 ) {
					var deposition = matter.Schedule(
						"Missed biometrics deposition",
						3,
						[ paralegal ],
						notBefore: visit.TillDate );
					matter.Tag( FieldNames.Missed_Biometrics, "true", deposition );
					matter.ClientSatisfaction--;
					return At( null, deposition.TillDate );
				}
				var reminder = matter.SendEmail(
					paralegal,
					matter.Client,
					"Missed biometrics appointment",
					1,
					notBefore: visit.TillDate );
				return At( OnMissed, reminder.TillDate );
			}
			matter.AddDocument(
				Folders.Client_Documents,
				DocumentCategories.Certificate,
				"Biometrics report",
				officer,
				visit );
			Hand<ImmigrationInterviewStep>( step => step.Input_Petition = Input_Petition, OnCompleted );
			// Input_Filing is set only by AsylumApplicationStep. Without it, only the immigration
			// interview receives a hand-off.
			if ( Input_Filing is { } filing ) {
				Hand<AsylumInterviewStep>( step => step.Input_Application = filing, OnCompleted );
				Hand<NaturalizationInterviewStep>( step => step.Input_Application = filing, OnCompleted );
			}
			return At( OnCompleted, visit.TillDate );
		} );
	}
}
