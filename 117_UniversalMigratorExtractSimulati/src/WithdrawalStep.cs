/*
 * Winds down a matter: a paralegal closes the file, then the attorney and client get notice of
 * withdrawal, and when the matter has a judge a withdrawal motion and hearing follow before the
 * next step begins.
 */
using static UniversalMigrator.Extract.Simulation.Data.Jargon;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The step that abandons a matter.
/// </summary>
public class WithdrawalStep:ScenarioStep {

	/// <summary>
	/// The step that follows once the firm has withdrawn.
	/// </summary>
	public ScenarioStep OnWithdrawn { get; set; }

	/// <inheritdoc/>
	public override ScenarioStepResult Invoke(Matter matter) {
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		var closing = matter.Schedule(CloseFileLetter, 3, [paralegal]);
		var notice = matter.Schedule(NoticeOfWithdrawalLetter, 3, [attorney, matter.Client], notBefore: closing.TillDate);
		matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, ConfirmCessationLetter, paralegal, closing);
		// A judge is present only if a judge role was assigned on the matter; without one, the
		// court steps are skipped and the next step starts when the notice ends.
		if (matter.RoleAssignments.GetValueOrDefault(ContactRoles.Judge) is { } judge) {
			var motion = matter.Schedule(WithdrawMotionLetter, 5, [paralegal], notBefore: notice.TillDate);
			// The hearing cannot start until 14 days after the motion finishes.
			var order = matter.Schedule(HearingOnWithdrawalLetter, 3, [attorney, judge], notBefore: motion.TillDate.AddDays(14));
			matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, MotionToWithdrawLetter, paralegal, motion);
			matter.AddDocument(Folders.Orders, DocumentCategories.Order, (OrderAllowingLetter), judge, order);
			return At(OnWithdrawn, order.TillDate);
		}
		return At(OnWithdrawn, notice.TillDate);
	}

	/// <inheritdoc/>
	public WithdrawalStep() { }
}
