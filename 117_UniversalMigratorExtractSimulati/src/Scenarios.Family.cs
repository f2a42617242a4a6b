/*
 * Defines family-law scenario steps. Each Invoke reads staff and contact roles and schedules a
 * chain of work items, where each notBefore is usually the previous item's TillDate. It then
 * attaches documents or versions to that work. The branch is picked by a dice check on someone's
 * attribute, and the next step is returned through ScenarioStep.At at the relevant TillDate.
 * Outcomes usually decided after scheduled work are placed in Defer or ClientReview.Of callbacks,
 * and ClientSatisfaction moves up or down with the result in most branches.
 */
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

public class ChildSupportOrderStep : ScenarioStep
{
	/// <summary>
	/// When Order is already set, Invoke skips all drafting and goes straight to the hearing,
	/// starting from the current clock time.
	/// </summary>
	public DocumentFile Order { get; set; }
	public ScenarioStep OnSigned { get; set; }
	public ScenarioStep OnCorrections { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		var judge = matter.Assign(ContactRoles.Judge);
		var otherParent = matter.RoleAssignments[ContactRoles.Other_Parent];

		if (Order is null)
		{
			// Incomes tagged earlier, for example by the financials step, take precedence.
			// CaseFigures is computed only when a field is missing or its Amount is null.
			var incomeP = matter.Field(Strings.Obligee_Monthly_Income)?.Amount
				?? CaseFigures.MonthlyIncome(matter.Client);
			var incomeO = matter.Field(Strings.Obligor_Monthly_Income)?.Amount
				?? CaseFigures.MonthlyIncome(otherParent);
			matter.Tag(Strings.Obligee_Monthly_Income, incomeP);
			matter.Tag(Strings.Obligor_Monthly_Income, incomeO);

			// Simplified guideline: roughly 20% of the income gap, at least 100.
			var computedSupport = Math.Max(100m, Math.Round(Math.Abs(incomeP - incomeO) * 0.20m, 0));
			matter.Tag(Strings.Child_Support_Amount, computedSupport);

			var assignment = matter.Schedule(
				$"{Strings.Draft_Support_Order_Prefix}{computedSupport}{Strings.Draft_Support_Order_Suffix}",
				tenths: 12, [paralegal]);
			Order = matter.AddDocument(Folders.Orders,
				DocumentCategories.Order, Strings.Support_Order, paralegal, work: assignment);
			// The amount is tagged a second time so that it is linked to the drafting work item.
			matter.Tag(Strings.Child_Support_Amount, computedSupport, assignment);

			var reviewMeeting = matter.Schedule(
				Strings.Client_Support_Review,
				tenths: 4,
				[attorney],
				notBefore: assignment.TillDate);
			// A failed paralegal intelligence check adds a reconcile task after the attorney
			// review and a revised version. This pushes the client review date later.
			if (!matter.Firm.Dice.Check(paralegal.Intelligence, difficulty: 7))
			{
				// The early draft missed something material.
				reviewMeeting = matter.Schedule(
					Strings.Reconcile_Support_Study,
					tenths: 5,
					[paralegal],
					notBefore: reviewMeeting.TillDate);
				Order.AddVersion(Strings.Revised_Support_Order, paralegal, work: reviewMeeting);
			}
			// The current draft is copied into a local so the review callback uses this document
			// rather than reading the Order property later.
			var drafted = Order;
			return ClientReview.Of(matter, Order, paralegal, reviewMeeting.TillDate,
				accepted => ProceedToJudge(matter, drafted, accepted.TillDate));
		}

		var when2 = matter.Firm.Clock.Now;
		return ProceedToJudge(matter, Order, when2);

		// Sets the hearing at least 21 days after the given date with both parents and the judge,
		// and decides the ruling only inside the Defer callback.
		ScenarioStepResult ProceedToJudge(Matter m, DocumentFile drafted, DateTime when)
		{
			var hearing = m.Schedule(
				Strings.Child_Support_Hearing,
				tenths: 5,
				[attorney,
				m.Client,
				otherParent,
				judge],
				optional: OptionalPeople(m),
				notBefore: when.AddDays(21));

			return Defer(m, hearing, () =>
			{
				// On success, the judge's signature version is added and satisfaction rises by
				// one. On failure, a clerical correction task is scheduled, the order gets a
				// returned-for-correction version, and satisfaction drops by one.
				if (m.Firm.Dice.Check(judge.Wisdom, difficulty: 5))
				{
					drafted.AddVersion(Strings.Support_Order_up_for_judges_signature, judge, work: hearing);
					++m.ClientSatisfaction;
					return ScenarioStep.At(OnSigned, when: hearing.TillDate);
				}
				else
				{
					var correction = m.Schedule(
						Strings.Correct_Clerical_Errors,
						tenths: 5,
						[paralegal],
						notBefore: hearing.TillDate);
					drafted.AddVersion(Strings.Support_Order_returned_for_correction, paralegal, work: correction);
					--m.ClientSatisfaction;
					return ScenarioStep.At(OnCorrections, when: correction.TillDate);
				}
			});
		}
	}

}

/// <summary>
/// Runs a custody evaluation in fixed order: an introduction at least seven days out, a parent
/// interview, child interviews at least seven days later, and a study draft that the evaluation
/// report is tied to. The outcome is decided only after the draft's work completes.
/// </summary>
public class CustodyEvaluationStep : ScenarioStep
{
	public ScenarioStep OnFavorable { get; set; }
	public ScenarioStep OnUnfavorable { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		// The other parent is read from the Respondent role here, not from Other_Parent as in the
		// sibling steps.
		var otherParent = matter.RoleAssignments[ContactRoles.Respondent];
		var child = matter.RoleAssignments[ContactRoles.Child];
		var evaluator = matter.Assign(ContactRoles.Custody_Evaluator);

		var interviewStart = matter.Schedule(
			Strings.Custody_Evaluator_Introduction,
			tenths: 15,
			[evaluator, matter.Client],
			notBefore: matter.Firm.Clock.Now.AddDays(7));
		var parentInterview = matter.Schedule(
			Strings.Parental_Interview,
			tenths: 15,
			[evaluator, otherParent],
			notBefore: interviewStart.TillDate);
		var childInterviews = matter.Schedule(
			Strings.Child_Interviews,
			tenths: 20,
			[evaluator, child, matter.Client, otherParent],
			notBefore: parentInterview.TillDate.AddDays(7));
		var reportDraft = matter.Schedule(
			Strings.Draft_Study,
			tenths: 30,
			[evaluator],
			notBefore: childInterviews.TillDate);
		matter.AddDocument(Folders.Discovery, DocumentCategories.Report,
			Strings.Custody_Evaluation_Report, evaluator, work: reportDraft);

		return Defer(matter, reportDraft, () =>
		{
			// Two separate client charisma checks are made. Passing difficulty 14 gives
			// Client_Preferred. Otherwise a new check at difficulty 8 gives Child_Preferred, and
			// failing both gives No_Preference.
			var result = matter.Firm.Dice.Check(matter.Client.Charisma, difficulty: 14)
				? Strings.Client_Preferred
				: matter.Firm.Dice.Check(matter.Client.Charisma, difficulty: 8)
					? Strings.Child_Preferred
					: Strings.No_Preference;
			matter.Tag(Strings.Custody_Evaluation_Outcome, result, reportDraft);

			// Either preference counts as a win. Only No_Preference leads to the longer
			// counselling meeting and the unfavorable branch.
			var won = result != Strings.No_Preference;
			var filing = matter.Schedule(
				won ? Strings.Review_Report_and_File_Motion : Strings.Review_Report_and_Counsel_Client,
				tenths: won ? 5 : 10,
				[attorney, matter.Client],
				optional: OptionalPeople(matter),
				notBefore: reportDraft.TillDate);
			if (won)
				++matter.ClientSatisfaction;
			else
				--matter.ClientSatisfaction;
			return ScenarioStep.At(won ? OnFavorable : OnUnfavorable, when: filing.TillDate);
		});
	}
}

/// <summary>
/// Prepares and files a modification motion. Intake, research and an attorney summary run in
/// sequence, and a failed intelligence check adds extra research and a revised motion. The client
/// then reviews the motion, which is filed with a fee and copied to the other parent, and an
/// attorney check decides sufficiency.
/// </summary>
public class ChangedCircumstancesStep : ScenarioStep
{
	public ScenarioStep OnSufficient { get; set; }
	public ScenarioStep OnInsufficient { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		var other = matter.RoleAssignments[ContactRoles.Other_Parent];
		var judge = matter.Assign(ContactRoles.Judge);

		var intake = matter.Schedule(
			Strings.Intake,
			tenths: 6,
			[attorney, matter.Client],
			notBefore: null);
		var research = matter.Schedule(
			Strings.Research,
			tenths: 12,
			[paralegal],
			notBefore: intake.TillDate);
		var motion = matter.AddDocument(Folders.Pleadings,
			DocumentCategories.Motions, Strings.Motion_to_Modify_Custody,
			paralegal, work: research);
		var summary = matter.Schedule(
			Strings.Summarize_to_Client,
			tenths: 4,
			[attorney],
			notBefore: research.TillDate);
		if (!matter.Firm.Dice.Check(paralegal.Intelligence, difficulty: 7))
		{
			summary = matter.Schedule(
				Strings.Additional_Research,
				tenths: 5,
				[paralegal],
				notBefore: summary.TillDate);
			motion.AddVersion(Strings.Motion_revised_with_recent_information, paralegal, work: summary);
		}

		return ClientReview.Of(matter, motion, paralegal, summary.TillDate, accepted =>
		{
			var filing = matter.Schedule(
				Strings.File_Motion_for_Change_in_Circumstances,
				tenths: 3,
				[paralegal],
				notBefore: accepted.TillDate);
			// Charges a quantity of one filing fee at 80.
			matter.Charge(filing, Strings.Filing_Fee, decimal.One, 80m);
			matter.Filing = filing;

			matter.SendEmail(paralegal, other,
				Strings.Copy_to_opposing_party,
				tenths: 1, notBefore: filing.TillDate,
				document: motion);

			return Defer(matter, filing, () =>
			{
				// The attorney is looked up again at decision time rather than reusing the one
				// read at the start of Invoke.
				var assigned = matter.RoleAssignments[StaffRoles.Attorney];
				// On failure, the judge orders additional evidence with a hearing at least 14 days
				// after filing, and satisfaction drops by one. Success returns at the filing date
				// with no satisfaction change.
				if (!matter.Firm.Dice.Check(assigned.Intelligence, 8, assigned.Proficiency(matter.PracticeArea)))
				{
					var additional = matter.Schedule(
						Strings.Additional_Evidence,
						tenths: 3,
						[judge],
						notBefore: filing.TillDate.AddDays(14));
					matter.AddDocument(Folders.Orders,
						DocumentCategories.Order, Strings.Order_Setting_for_Hearing,
						judge, work: additional);
					--matter.ClientSatisfaction;
					return ScenarioStep.At(OnInsufficient, when: additional.TillDate);
				}
				return ScenarioStep.At(OnSufficient, when: filing.TillDate);
			});
		});
	}
}

/// <summary>
/// Holds a mediated settlement conference at least 14 days after the attorney's position paper. A
/// failed mediator wisdom check ends at impasse without touching satisfaction. Otherwise a drafted
/// agreed order goes through client review, is signed by the judge, and is recorded as the
/// settlement.
/// </summary>
public class CustodyConferenceStep : ScenarioStep
{
	public ScenarioStep OnSettled { get; set; }
	public ScenarioStep OnImpasse { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		var other = matter.RoleAssignments[ContactRoles.Other_Parent];
		var mediator = matter.Assign(ContactRoles.Mediator);
		var judge = matter.Assign(ContactRoles.Judge);

		var recommendations = matter.Schedule(
			Strings.Case_Summary_for_Mediator,
			tenths: 8,
			[attorney],
			notBefore: null);
		matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum,
			Strings.Mediation_Position_Paper, attorney, work: recommendations);

		var session = matter.Schedule(
			Strings.Settlement_Conference,
			tenths: 30,
			[attorney, matter.Client, other, mediator],
			optional: OptionalPeople(matter),
			notBefore: recommendations.TillDate.AddDays(14));

		return Defer(matter, session, () =>
		{
			if (!matter.Firm.Dice.Check(mediator.Wisdom, difficulty: 9))
				return ScenarioStep.At(OnImpasse, when: session.TillDate);

			var resolution = matter.Schedule(
				Strings.Draft_Settlement_Agreement,
				tenths: 6, [paralegal],
				notBefore: session.TillDate);
			var order = matter.AddDocument(Folders.Orders,
				DocumentCategories.Order, Strings.Agreed_Custody_Order,
				paralegal, work: resolution);
			return ClientReview.Of(matter, order, paralegal, resolution.TillDate, accepted =>
			{
				var signed = matter.Schedule(
					Strings.Judge_Signs_Order,
					tenths: 2, [judge],
					notBefore: accepted.TillDate);
				order.AddVersion(Strings.Support_Order_up_for_judges_signature, judge, work: signed);
				matter.RecordSettlement(signed);
				++matter.ClientSatisfaction;
				return ScenarioStep.At(OnSettled, when: signed.TillDate);
			});
		});
	}
}

/// <summary>
/// Runs a contested custody hearing. An evaluator report is scheduled at least 14 days out,
/// followed by the motion filing and a hearing at least 21 days after filing. The assigned
/// attorney's charisma check decides whether the order is modified.
/// </summary>
public class CustodyHearingStep : ScenarioStep
{
	public ScenarioStep OnModified { get; set; }
	public ScenarioStep OnDenied { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		var attorney = matter.RoleAssignments[StaffRoles.Attorney];
		var otherParent = matter.RoleAssignments[ContactRoles.Other_Parent];
		var evaluator = matter.Assign(ContactRoles.Custody_Evaluator);
		var judge = matter.Assign(ContactRoles.Judge);
		var counsel = matter.Assign(ContactRoles.Opposing_Counsel);

		var report = matter.Schedule(
			Strings.Custody_Evaluation_Report,
			tenths: 16,
			[evaluator, matter.Client, otherParent],
			notBefore: matter.Firm.Clock.Now.AddDays(14));
		matter.AddDocument(Folders.Discovery, DocumentCategories.Report,
			Strings.Custody_Evaluation_Report + " (finalization)", evaluator, work: report);

		var filing = matter.Schedule(
			Strings.File_Motion_for_Change_in_Circumstances,
			tenths: 12,
			[attorney],
			notBefore: report.TillDate);

		var hearing = matter.Schedule(
			Strings.Child_Support_Hearing,
			tenths: 20,
			[attorney, matter.Client, otherParent, counsel, judge],
			optional: OptionalPeople(matter),
			notBefore: filing.TillDate.AddDays(21));

		return Defer(matter, hearing, () =>
		{
			var assigned = matter.RoleAssignments[StaffRoles.Attorney];
			// Difficulty is 11 plus the dice modifier for opposing counsel's charisma, and the
			// attorney's practice-area proficiency is passed as a third argument.
			var won = matter.Firm.Dice.Check(
				assigned.Charisma,
				11 + matter.Firm.Dice.Modifier(counsel.Charisma),
				assigned.Proficiency(matter.PracticeArea));
			// An order document is added even on a loss, with the hearing-setting title instead of
			// the custody order title.
			matter.AddDocument(Folders.Orders,
				DocumentCategories.Order, won ? Strings.Custody_Order : Strings.Order_Setting_for_Hearing,
				judge, work: hearing);
			var postActions = matter.Schedule(
				won ? Strings.Modify_Decree : Strings.Review_Denial_Requirements,
				tenths: 4, [assigned, matter.Client],
				notBefore: hearing.TillDate);
			if (won)
				++matter.ClientSatisfaction;
			else
				--matter.ClientSatisfaction;
			return ScenarioStep.At(won ? OnModified : OnDenied, when: postActions.TillDate);
		});
	}
}
