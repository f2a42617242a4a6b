using static UniversalMigrator.Extract.Simulation.Data.Jargon;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Review of the breath test instrument and the certificate it produced. It can undo a charge.
/// </summary>
public class BreathTestStep: ScenarioStep {

	/// <summary>
	/// The step that follows once the motion is ruled on.
	/// </summary>
	public ScenarioStep OnReviewed { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter) {
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var officer = matter.Assign(ContactRoles.Arresting_Officer);
		var judge = matter.Assign(ContactRoles.Judge);
		var investigation = matter.Schedule($"{FieldSobriety}{BreathLabel}", 10, [attorney], [officer]);
		matter.AddDocument(Folders.Discovery, DocumentCategories.Report, CertificateLetter, officer, investigation);
		var motion = matter.Schedule($"{MotionTo}{BreathSuppression}", 10, [attorney, matter.Client, judge, officer], OptionalPeople(matter), investigation.TillDate.AddDays(14));
		// The target of 12 moves with the officer's intelligence modifier. Unlike the other steps,
		// the ruling is rolled immediately rather than deferred.
		var ruling = matter.Firm.Dice.Check(attorney.Intelligence, 12 + matter.Firm.Dice.Modifier(officer.Intelligence), attorney.Proficiency(matter.PracticeArea));
		if (ruling) {
			matter.AddDocument(Folders.Orders, DocumentCategories.Order, SuppressLetter, judge, motion);
			// Suppression raises client satisfaction, while a denial lowers it, and a negative
			// value blocks the contingent fee.
			matter.ClientSatisfaction++;
		} else {
			matter.AddDocument(Folders.Orders, DocumentCategories.Order, DenyLetter, judge, motion);
			matter.ClientSatisfaction--;
		}
		return At(OnReviewed, motion.TillDate);
	}

	/// <inheritdoc/>
	public BreathTestStep() { }
}
