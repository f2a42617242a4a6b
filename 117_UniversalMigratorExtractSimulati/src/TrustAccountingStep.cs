using d;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// TrustAccountingStep drives the accounting owed by a trustee to the trust's
	/// beneficiary. The paralegal assembles the figures with the accountant, the
	/// partner reviews them, and once the client approves, the accounting is sent
	/// to the beneficiary and receipts are requested. The beneficiary then either
	/// discharges the trustee or files objections, which lead to a surcharge hearing.
	/// </summary>
	public class TrustAccountingStep : ScenarioStep
	{
		public ScenarioStep OnApproved { get; set; }
		public ScenarioStep OnSurcharged { get; set; }

		public override ScenarioStepResult Invoke(Matter matter)
		{
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
			var beneficiary = matter.RoleAssignments[ContactRoles.Heir];
			// Assign is used rather than a lookup, so an accountant is attached here even if none
			// was yet on the matter.
			var accountant = matter.Assign(ContactRoles.Accountant);

			/// the paralegal assembles the figures with the accountant's help
			var workUp = matter.Schedule(jw.dys(), 18, new List<Person>() { paralegal, accountant });

			/// draft the accounting after the figures are complete and assign it to the accountant
			var accounting = matter.AddDocument(Folders.Discovery, DocumentCategories.Administration, jw.dyt(), accountant, workUp);

			/// schedule the partner's review
			var review = matter.Schedule(jw.dyu(), 5, new List<Person>() { attorney }, null, workUp.TillDate);

			return ClientReview.Of(matter, accounting, paralegal, review.TillDate, delegate (CalendarEvent accepted)
			{
				/// the accounting is sent out to the beneficiary
				var sent = matter.SendEmail(paralegal, beneficiary, jw.eri(), 2, accepted.TillDate, accounting);

				/// receipts are requested
				var receipts = matter.Schedule(jw.erj(), 6, new List<Person>() { paralegal }, null, sent.TillDate);
				matter.AddDocument(Folders.Agreements, DocumentCategories.Administration, jw.erk(), paralegal, receipts);

				// The beneficiary's answer is decided only after the receipts event, not when the
				// accounting is sent.
				return Defer(matter, receipts, delegate ()
				{
					/// after the waiting period, the beneficiary either discharges
					/// the trustee or files objections alleging a shortfall
					var surcharged = !matter.Firm.Dice.Check(beneficiary.Wisdom, 8);
					if (!surcharged)
					{
						/// clean approval - the trustee is discharged
						var filed = matter.Schedule(jw.erl(), 5, new List<Person>() { attorney, matter.Client, beneficiary }, null, receipts.TillDate);
						// The discharge is recorded as a new version of the accounting, credited
						// to the beneficiary.
						accounting.AddVersion(jw.erm(), beneficiary, filed);
						matter.ClientSatisfaction++;
						return At(OnApproved, filed.TillDate);
					}

					/// objections are filed and briefed
					var counsel = matter.Assign(ContactRoles.Opposing_Counsel);
					var judge = matter.Assign(ContactRoles.Judge);
					// Objections are dated from the send plus 21 days, not from the receipts, so
					// they may overlap the receipt period.
					var objections = matter.Schedule(jw.ern(), 8, new List<Person>() { beneficiary, counsel }, null, sent.TillDate.AddDays(21));
					matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, jw.ero(), counsel, objections);

					/// the surcharge hearing is scheduled
					var hearing = matter.Schedule(jw.erp(), 15, new List<Person>() { attorney, matter.Client, beneficiary, counsel, judge }, OptionalPeople(matter), objections.TillDate.AddDays(30));

					return Defer(matter, hearing, delegate ()
					{
						// The attorney is read again when the hearing resolves rather than
						// captured earlier.
						var asst = matter.RoleAssignments[StaffRoles.Attorney];
						// The bar is 11 plus the opposing counsel's Intelligence modifier, so
						// sharper counsel makes a win harder.
						var judgement = matter.Firm.Dice.Check(asst.Intelligence, 11 + matter.Firm.Dice.Modifier(counsel.Intelligence), asst.Proficiency(matter.PracticeArea));
						// The order text follows the same result that picks the branch, so
						// document and outcome always agree.
						matter.AddDocument(Folders.Orders, DocumentCategories.Order, judgement ? jw.err() : jw.erq(), judge, hearing);
						if (judgement)
						{
							/// the trustee's accounting is upheld
							matter.ClientSatisfaction++;
							return At(OnApproved, hearing.TillDate);
						}
						else
						{
							/// the trustee is surcharged and must make up the shortfall
							matter.ClientSatisfaction--;
							return At(OnSurcharged, hearing.TillDate);
						}
					});
				});
			});
		}
	}
}
