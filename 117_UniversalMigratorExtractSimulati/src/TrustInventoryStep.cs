using d;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// TrustInventoryStep drives the discovery of trust assets and obligations on
	/// a matter. The machine first has the paralegal schedule the inventory
	/// interview with the client, then draft the inventory itself and schedule a
	/// partner's conference to approve the figures. The paralegal may need a
	/// second pass on the figures; once the client approves the inventory, the
	/// trustee's summary is e-mailed to the heir.
	/// </summary>
	public class TrustInventoryStep : ScenarioStep
	{
		public ScenarioStep OnFiled { get; set; }

		public override ScenarioStepResult Invoke(Matter matter)
		{
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

			/// schedule the interview with the client to take the inventory
			var interview = matter.Schedule(jw.dyn(), 16, new List<Person>() { paralegal, matter.Client });

			/// draft the inventory after the interview and assign it to the paralegal
			var inventory = matter.AddDocument(Folders.Discovery, DocumentCategories.Administration, jw.dyo(), paralegal, interview);

			/// schedule the partner's conference to review the inventory
			var review = matter.Schedule(jw.dyp(), 4, new List<Person>() { attorney }, null, interview.TillDate);

			/// the paralegal sometimes needs a second pass on the figures
			if (!matter.Firm.Dice.Check(paralegal.Intelligence, 8))
			{
				// The revision starts when the review ends, so the client review below waits for
				// it.
				var revision = matter.Schedule(jw.dyq(), 6, new List<Person>() { paralegal }, null, review.TillDate);
				inventory.AddVersion(jw.dyr(), paralegal, revision);
				// Replacing review moves the client review's start past the revision instead of
				// the first review.
				review = revision;
			}

			// The client review starts when the last review or revision ends, and the summary goes
			// out only on acceptance.
			return ClientReview.Of(matter, inventory, paralegal, review.TillDate, delegate (CalendarEvent accepted)
			{
				/// the inventory is approved by the client, send the trustee's
				/// summary to the heir
				var summary = matter.SendEmail(paralegal, matter.RoleAssignments[ContactRoles.Heir], jw.erh(), 2, accepted.TillDate, inventory);
				// The next step starts when the e-mail ends, not at acceptance.
				return At(OnFiled, summary.TillDate);
			});
		}
	}
}
