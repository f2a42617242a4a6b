using d;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// AdoptionConsentStep drives the consent of the birth parent in an
	/// adoption. The attorney meets with the birth parent to explain the
	/// choice, then either obtains a signed consent of adoption or, if the
	/// parent balks, opposing counsel files a pleading and the matter continues
	/// as a contested adoption hearing.
	/// </summary>
	public class AdoptionConsentStep : ScenarioStep
	{
		/// the remaining step branches into consent or contest
		public ScenarioStep OnConsented { get; set; }
		/// <summary>
		/// On contest the next step must be an AdoptionHearingStep for Hand to mark it contested.
		/// </summary>
		public ScenarioStep OnContested { get; set; }

		public override ScenarioStepResult Invoke(Matter matter)
		{
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
			var birthParent = matter.RoleAssignments[ContactRoles.Birth_Parent];

			/// the attorney meets with the birth parent to explain the adoption plan
			var meeting = matter.Schedule(jw.dyv(), 10, new List<Person>() { attorney, matter.Client, birthParent }, OptionalPeople(matter));
			return Defer(matter, meeting, delegate ()
			{
				var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
				// A matching field marks a voluntary consent and skips the roll; a missing field
				// counts as not voluntary.
				var voluntary = matter.Field(jw.eax())?.Text == jw.eay();
				// The bar is 10 plus the birth parent's Charisma modifier, so a stronger-willed
				// parent is harder to persuade.
				if (voluntary || matter.Firm.Dice.Check(lawyer.Charisma, 10 + matter.Firm.Dice.Modifier(birthParent.Charisma), lawyer.Proficiency(matter.PracticeArea)))
				{
					/// the birth parent signs the consent of adoption
					var signed = matter.Schedule(jw.ers(), 3, new List<Person>() { birthParent, paralegal }, null, meeting.TillDate);
					matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, jw.ert(), birthParent, signed);

					/// tag the consent on the matter
					matter.Tag(jw.bbg(), jw.dcf(), signed);

					/// continue with the consented branch
					return At(OnConsented, signed.TillDate);
				}

				/// the birth parent refuses - the matter becomes a contested adoption
				var counsel = matter.Assign(ContactRoles.Opposing_Counsel);
				// The contest pleading is dated one week after the meeting.
				var hearing = matter.Schedule(jw.eru(), 10, new List<Person>() { birthParent, counsel }, null, meeting.TillDate.AddDays(7));
				matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, jw.erv(), counsel, hearing);

				/// tag the contest on the matter
				matter.Tag(jw.bbg(), jw.erw(), hearing);

				/// the matter continues as an adoption hearing in contested mode
				Hand<AdoptionHearingStep>(delegate (AdoptionHearingStep step)
				{
					// The hearing step runs in its longer, harder contested form.
					step.Input_Contested = true;
				}, OnContested);
				// Hand configures the step but does not move to it; the return here does.
				return At(OnContested, hearing.TillDate);
			});
		}
	}
}
