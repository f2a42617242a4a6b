using d;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Simulation.AI
{
	/// <summary>
	/// Answer to a petition: after 21 days the respondent defaults or answers, possibly through
	/// counsel, then the answer is accepted, met with a motion to dismiss, or stands.
	/// </summary>
	public class AnswerStep : ScenarioStep
	{
		/// the remaining steps branch into answered or default
		public ScenarioStep OnAnswered { get; set; }
		public ScenarioStep OnDefault { get; set; }

		public override ScenarioStepResult Invoke(Matter matter)
		{
			/// lookup personnel roles
			var attorney = matter.RoleAssignments[StaffRoles.Attorney];
			var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
			var respondent = matter.RoleAssignments[ContactRoles.Respondent];

			/// schedule the Answer to the Petition call to action event on the court calendar
			var waiting_period_deadline = matter.Schedule(jw.dyy(), 1, new List<Person>() { paralegal }, null, matter.Firm.Clock.Now.AddDays(21));

			/// wait up to 21 days for the respondent to answer the petition
			return Defer(matter, waiting_period_deadline, delegate ()
			{
				/// resolve the matter into the subsequent steps
				if (!matter.Firm.Dice.Check(respondent.Constitution, 7))
				{
					/// create default judgment event and assign it to the paralegal for signature
					var default_on = matter.Schedule(jw.esa(), 2, new List<Person>() { paralegal }, null, waiting_period_deadline.TillDate);

					/// continue with the default branch
					return At(OnDefault, default_on.TillDate);
				}
				else
				{
					// Stays the respondent unless counsel is retained; every later filing and
					// e-mail is credited to this person.
					var prepetrator = respondent;
					var debateComplete = waiting_period_deadline.TillDate;

					/// a capable respondent retains opposing counsel to answer the petition
					if (matter.Firm.Dice.Check(respondent.Intelligence, 11))
					{
						/// lookup the role of opposing counsel
						prepetrator = matter.Assign(ContactRoles.Opposing_Counsel);
						// The consultation starts at the deadline and the answer follows a week
						// after it ends.
						debateComplete = matter.Schedule(jw.esb(), 10, new List<Person>() { respondent, prepetrator }, null, debateComplete).TillDate.AddDays(7);
					}

					/// schedule the Answer event for the petition and assign the personnel
					var answer_on = matter.Schedule(jw.esc(), 5, new List<Person>() { prepetrator }, null, debateComplete);
					// The attorney's review of the answer starts when the answer event ends; each
					// branch below is dated from it.
					var extendedAnswer = matter.Schedule(jw.esd(), 3, new List<Person>() { attorney }, OptionalPeople(matter), answer_on.TillDate);

					/// store the answer to the petition document in the matter's library
					matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, jw.ese(), prepetrator, answer_on);

					/// the answer goes one of three ways
					switch (matter.Firm.Dice.Roll(3))
					{
						// Acceptance arrives as an e-mail from the respondent's side to the
						// attorney.
						case 1:
							/// the respondent accepts the petition
							var accepted = matter.ReceiveEmail(prepetrator, attorney, jw.esf(), extendedAnswer.TillDate);
							matter.Tag(jw.esg(), jw.esh(), accepted);
							return At(OnAnswered, accepted.TillDate);
						case 2:
							/// assign a judge
							var judge = matter.Assign(ContactRoles.Judge);

							/// the respondent requests dismissal
							var dismissal = matter.Schedule(jw.esi(), 4, new List<Person>() { prepetrator }, null, extendedAnswer.TillDate);
							matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, jw.esj(), prepetrator, dismissal);

							/// judge hears the motion to dismiss
							var motion = matter.Schedule(jw.esk(), 4, new List<Person>() { attorney, prepetrator, judge }, null, dismissal.TillDate.AddDays(14));
							matter.Tag(jw.esg(), jw.esl(), motion);
							return At(OnAnswered, motion.TillDate);
						// Any roll other than 1 or 2 lands here.
						default:
							/// otherwise the answer stands
							matter.Tag(jw.esg(), jw.esm(), extendedAnswer);
							return At(OnAnswered, extendedAnswer.TillDate);
					}
				}
			});
		}
	}
}
