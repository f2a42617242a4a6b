using d;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// AdoptionHearingStep drives the hearing at which the family court judge
	/// grants the adoption and issues the order, or continues the hearing. The
	/// step also carries a contested variant: opposing counsel and a guardian ad
	/// litem join, and the hearing is longer and harder to win.
	/// </summary>
	public class AdoptionHearingStep : ScenarioStep
	{
		public bool Input_Contested { get; set; }
		public ScenarioStep OnGranted { get; set; }
		public ScenarioStep OnContinued { get; set; }

		public override ScenarioStepResult Invoke(Matter matter)
		{
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var judge = matter.Assign(ContactRoles.Judge);
			var birthParent = matter.RoleAssignments[ContactRoles.Birth_Parent];
			var child = matter.RoleAssignments[ContactRoles.Child];

			// Birth parent and child always attend; contested hearings add opposing counsel and a
			// guardian ad litem.
			var personnel = new List<Person>() { attorney, matter.Client, judge, birthParent, child };
			if (Input_Contested)
			{
				personnel.Add(matter.Assign(ContactRoles.Opposing_Counsel));
				personnel.Add(matter.Assign(ContactRoles.Guardian_Ad_Litem));
			}
			// The hearing is dated from the clock's current time, not a prior event: 45 days out
			// and 20 long when contested, else 21 days and 5.
			var hearing = matter.Schedule(Input_Contested ? jw.dyx() : jw.dyw(), Input_Contested ? 20 : 5, personnel, OptionalPeople(matter), matter.Firm.Clock.Now.AddDays(Input_Contested ? 45 : 21));
			return Defer(matter, hearing, delegate ()
			{
				// The attorney is read again when the hearing resolves rather than captured
				// earlier.
				var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
				// The bar rises from 6 to 12 when contested.
				if (matter.Firm.Dice.Check(lawyer.Charisma, Input_Contested ? 12 : 6, lawyer.Proficiency(matter.PracticeArea)))
				{
					/// the judge grants the adoption and issues the order
					matter.AddDocument(Folders.Orders, DocumentCategories.Order, jw.erx(), judge, hearing);
					var granted = matter.Schedule(jw.ery(), 3, new List<Person>() { lawyer, matter.Client }, null, hearing.TillDate);
					matter.ClientSatisfaction++;
					return At(OnGranted, granted.TillDate);
				}
				else
				{
					/// the hearing is continued to allow more time to prepare
					var continuance = matter.Schedule(jw.erz(), 10, new List<Person>() { lawyer }, null, hearing.TillDate);
					// A continuance lowers satisfaction; the OnContinued step decides what
					// follows.
					matter.ClientSatisfaction--;
					return At(OnContinued, continuance.TillDate);
				}
			});
		}
	}
}
