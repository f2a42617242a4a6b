using static UniversalMigrator.Extract.Simulation.Data.Jargon;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The first appearance in a matter, where a not-guilty plea is recorded.
/// </summary>
public class ArraignmentStep: ScenarioStep {

	/// <summary>
	/// The step that follows once the plea is entered.
	/// </summary>
	public ScenarioStep OnArraigned { get; set; }

	/// <summary>
	/// The step that follows when the client does not appear.
	/// </summary>
	public ScenarioStep OnFailedToAppear { get; set; }

	/// <summary>
	/// The charge against the client.
	/// </summary>
	public string Charge { get; init; } = Default;

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter) {
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
		// Assign is used for the judge because a judge may not exist yet. The prosecutor must
		// already be assigned, or the indexer fails.
		var judge = matter.Assign(ContactRoles.Judge);
		var summons =  matter.Schedule(SummonToCourtLetter, 5, [attorney, matter.Client]);
		// The appearance takes place a week after the summons is finished.
		var appearance = matter.Schedule(Charge == Default ? ArraignmentLetter : ArraignmentOnLetter + Charge, 3, [attorney, matter.Client, judge, prosecutor], notBefore: summons.TillDate.AddDays(7));
		// The charge is tagged only when one was given, so the default leaves no tag.
		if (Charge != Default) {
			matter.Tag(ChargeLabel, Charge, appearance);
		}
		// Whether the client appears is rolled only when the appearance is reached.
		return Defer(matter, appearance, () => {
			// A client who passes the wisdom check against 6 appears. Otherwise a bench warrant
			// follows.
			if(matter.Firm.Dice.Check(matter.Client.Wisdom, 6)) {
				var plea = Charge == Default ? NotGuiltyLetter : PleaLetter + Charge;
				matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, plea, prosecutor, appearance);
				matter.AddDocument(Folders.Orders, DocumentCategories.Order, SettingTrialLetter, judge, appearance);
				return At(OnArraigned, appearance.TillDate);
			}
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var issue = matter.Schedule($"{IssueBenchWarrantLetter}", 10, [attorney, matter.Client], notBefore: appearance.TillDate);
			matter.AddDocument(Folders.Orders, DocumentCategories.Order, FailureToAppearLetter, judge, appearance);
			return At(OnFailedToAppear, issue.TillDate);
		});
	}

	/// <inheritdoc/>
	public ArraignmentStep() { }
}
