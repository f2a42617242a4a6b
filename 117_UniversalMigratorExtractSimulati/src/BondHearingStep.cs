using static UniversalMigrator.Extract.Simulation.Data.Jargon;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The bond hearing, where a judge decides whether the client can wait for the case at home.
/// A motion for conditional release may be argued the same day.
/// </summary>
public class BondHearingStep: ScenarioStep {

	/// <summary>
	/// The step that follows when the client is released.
	/// </summary>
	public ScenarioStep OnReleased { get; set; }

	/// <summary>
	/// The step that follows when the client is detained.
	/// </summary>
	public ScenarioStep OnDetained { get; set; }

	/// <summary>
	///  The skill check the client faces.
	/// </summary>
	public int Difficulty { get; init; } = 10;

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter) {
		var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
		var judge = matter.Assign(ContactRoles.Judge);
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		// The hearing is set two days after the current clock time.
		var proceeding = matter.Schedule(BondHearingLetter, 5, [attorney, matter.Client, judge, prosecutor], OptionalPeople(matter), matter.Firm.Clock.Now.AddDays(2));
		return Defer(matter, proceeding, () => {
			// The attorney is read again when the hearing takes place, because the assignment may
			// have changed by then.
			var representative = matter.RoleAssignments[StaffRoles.Attorney];
			// The attorney's charisma and practice-area proficiency are checked against
			// Difficulty, which is 10 by default.
			if (matter.Firm.Dice.Check(representative.Charisma, Difficulty, representative.Proficiency(matter.PracticeArea))) {
				matter.AddDocument(Folders.Orders, DocumentCategories.Order, OrderOfReleaseLetter, judge, proceeding);
				matter.Tag(BondLabel, ReleasedLabel, proceeding);
				return At(OnReleased, proceeding.TillDate);
			}
			matter.AddDocument(Folders.Orders, DocumentCategories.Order, DetentionOrderLetter, judge, proceeding);
			matter.Tag(BondLabel, DetentionLabel, proceeding);
			// Detention lowers client satisfaction, which can forfeit a later contingent fee.
			matter.ClientSatisfaction--;
			return At(OnDetained, proceeding.TillDate);
		});
	}

	/// <inheritdoc/>
	public BondHearingStep() { }
}
