/*
 * Simulates steps of a legal matter. Each Invoke reads staff from the matter's role assignments,
 * schedules calendar events, charges fees, files documents and tags custom fields, then returns a
 * ScenarioStepResult naming the next step and when it starts. Dice checks on people's attributes
 * pick between branches. Where a branch depends on an event finishing, the rest of the step is
 * passed as a delegate to Defer or ScenarioStep.After, or hung on an event's WhenDone.
 * AdjudicationStep runs from mediation through settlement review, trial and verdict into
 * Appeal.Offer, and ClientReview repeats draft rounds until the client approves.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::UniversalMigrator.Extract.Simulation.Data;
using global::UniversalMigrator.Storage;
using Fields = global::UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using FieldValues = global::UniversalMigrator.Extract.Simulation.Data.CustomFieldDefinitionPacketNames;
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Files a document with the secretary of state, refiling once where the first attempt fails.
/// </summary>
public class StateFilingStep : ScenarioStep
{
	/// <summary>The step taken once the document is filed on the first attempt.</summary>
	public ScenarioStep? OnFiled { get; set; }

	/// <summary>The step taken once the document had to be refiled.</summary>
	public ScenarioStep? OnRefiled { get; set; }

	/// <summary>
	/// Expects the attorney and paralegal roles to be assigned already. Each later event starts no
	/// earlier than the end of the one before it, so a refiling pushes every later date back.
	/// </summary>
	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

		matter.Assign(ContactRoles.Accountant);

		CalendarEvent filing = matter.Schedule("Prepare and file five copies with the secretary of state", 3, [paralegal]);

		matter.Charge(filing, "Filing fee", 1, 125);

		// The paralegal's Dexterity is checked against 5. The result is stored on the event and
		// later chooses OnFiled or OnRefiled.
		bool first_ok = matter.Firm.Dice.Check(paralegal.Dexterity, 5);
		filing.WentWell = first_ok;

		if (!first_ok)
		{
			// Replacing the filing event makes the response and the certificate date from the
			// refiled event, not the failed one.
			filing = matter.Redo(filing, "Correct the deficiency and refile", 3, [paralegal], 1);
		}

		// The response waits five days past the filing, and the signature waits for the response.
		CalendarEvent response = matter.Schedule("Respond to any request to modify", 3, [paralegal], null, filing.TillDate.AddDays(5));
		CalendarEvent signed = matter.Schedule("Attorney review and signature of comments by the secretary of state", 10, [attorney, matter.Client], OptionalPeople(matter), response.TillDate);

		matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, "Certificate of existence", paralegal, filing);
		matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, "Registrations", paralegal, response);
		matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Secretary's certificate", attorney, signed);

		return At(first_ok ? OnFiled : OnRefiled, signed.TillDate);
	}
}

/// <summary>
/// A contested matter: mediation first, then a settlement the client reviews, or a trial
/// decided by verdict and possibly an appeal.
/// </summary>
public class AdjudicationStep : ScenarioStep
{
	/// <summary>The basis of the dispute, as pleaded.</summary>
	public required string Dispute { get; init; }

	/// <summary>
	/// The role key under which the opposing party is looked up in RoleAssignments.
	/// </summary>
	public required PersonRole Opponent { get; init; }

	public ScenarioStep? OnSettled { get; set; }
	public ScenarioStep? OnWon { get; set; }
	public ScenarioStep? OnLost { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
		Person opponent = matter.RoleAssignments[Opponent];
		Person counsel = matter.Assign(ContactRoles.Opposing_Counsel);
		Person mediator = matter.Assign(ContactRoles.Mediator);

		CalendarEvent state = matter.Schedule("State the gist of the claim - " + Dispute, 10, [attorney]);
		matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, "Statement of claim", attorney, state);

		// Mediation is set no earlier than two weeks after the statement of claim ends.
		CalendarEvent mediation = matter.Schedule("Mediation of " + Dispute, 40, [attorney, matter.Client, opponent, mediator], OptionalPeople(matter), state.TillDate.AddDays(14));
		matter.Charge(mediation, "Mediation", 2, 200);

		// Everything below runs only once the mediation event is done, through Defer.
		return Defer(matter, mediation, delegate ()
		{
			// A failed check of the mediator's Wisdom against 9 skips settlement and goes to trial
			// from the end of mediation.
			if (!matter.Firm.Dice.Check(mediator.Wisdom, 9))
			{
				return Try(matter, attorney, paralegal, opponent, counsel, mediation.TillDate);
			}

			// The amount is fixed before the review so it can appear in the review title,
			// formatted with N0 as a whole number.
			decimal recovery = SettlementAmount(matter);

			CalendarEvent review = matter.Schedule("Review mediated settlement of " + Dispute + " for " + recovery.ToString("N0"), 4, [attorney, matter.Client], null, mediation.TillDate);

			return Defer(matter, review, delegate ()
			{
				// The client has its own Wisdom check against 9. Failing it tags the trial value
				// and goes to trial from the end of the review.
				if (!matter.Firm.Dice.Check(matter.Client.Wisdom, 9))
				{
					// the client will not settle on these terms; to trial
					matter.Tag(Fields.Trial_Waiver, FieldValues.Trial, review);
					return Try(matter, attorney, paralegal, opponent, counsel, review.TillDate);
				}

				CalendarEvent agreement = matter.Schedule("Prepare minutes of settlement of " + Dispute, 10, [paralegal], null, review.TillDate);
				DocumentFile document = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Minutes of settlement", paralegal, agreement);

				// ClientReview may take several rounds. This delegate runs only once the client
				// approves, and receives the approval event.
				return ClientReview.Of(matter, document, paralegal, agreement.TillDate, delegate (CalendarEvent accepted)
				{
					CalendarEvent execution = matter.Schedule("Execution, release and record of the settlement", 3, [attorney, matter.Client], null, accepted.TillDate);

					document.AddVersion("Executed by all parties", matter.Client, execution);
					// Settlement amount, recorded settlement, status and satisfaction are all set
					// against the execution event.
					matter.Tag(Fields.Settlement_Amount, recovery, execution);
					matter.RecordSettlement(execution, recovery);
					matter.Tag(Fields.Matter_Status, FieldValues.Settled, execution);
					matter.ClientSatisfaction += 1;

					return At(OnSettled, execution.TillDate);
				});
			});
		});
	}

	/// <summary>
	/// Shared by both routes to trial. The pre-trial hearing starts no earlier than notBefore, and
	/// the trial comes thirty days after the hearing ends.
	/// </summary>
	ScenarioStepResult Try(Matter matter, Person attorney, Person paralegal, Person opponent, Person counsel, DateTime notBefore)
	{
		Person judge = matter.Assign(ContactRoles.Judge);

		CalendarEvent pre_trial = matter.Schedule("Pre-trial hearing in " + Dispute, 30, [attorney], null, notBefore);
		CalendarEvent trial = matter.Schedule("Trial of " + Dispute, 60, [attorney, matter.Client, opponent, judge, counsel], OptionalPeople(matter), pre_trial.TillDate.AddDays(30));

		matter.RecordTrial(trial);
		matter.Charge(trial, "Appearance at trial", 1, 350);

		return Defer(matter, trial, delegate () { return Verdict(matter, trial, judge, counsel); });
	}

	ScenarioStepResult Verdict(Matter matter, CalendarEvent trial, Person judge, Person counsel)
	{
		// The attorney is read again here, so a reassigned attorney is the one whose skill decides
		// the verdict.
		Person lawyer = matter.RoleAssignments[StaffRoles.Attorney];

		// The difficulty starts at 10 plus the opposing counsel's Intelligence modifier. A Joint
		// liability view lowers it by 3, and Sole or Litigious each raise it by 3. For a modifier
		// of 2 with Sole and Litigious: 10+2+3+3 = 18.
		int against = 10 + matter.Firm.Dice.Modifier(counsel.Intelligence);

		if (matter.Field(Fields.Liability_View)?.Text == Keyword.Joint) { against -= 3; }
		if (matter.Field(Fields.Liability_View)?.Text == Keyword.Sole) { against += 3; }
		if (matter.Field(Fields.Risk_Profile)?.Text == Keyword.Litigious) { against += 3; }

		bool won = matter.Firm.Dice.Check(lawyer.Intelligence, against, lawyer.Proficiency(matter.PracticeArea));

		matter.AddDocument(Folders.Orders, DocumentCategories.Order, won ? "Order allowing the case" : "Order dismissing the case", judge, trial);
		matter.Tag(Fields.Matter_Status, won ? FieldValues.Judgment_Won : FieldValues.Judgment_Lost, trial);

		if (won)
		{
			// An award is tagged only for contingent billing or when a contingency rate field
			// exists. Otherwise a win records no amount.
			if (matter.Intake.MatterType.Billing == FeeArrangement.Contingent || matter.Field(Fields.NonPI_Contingency_rate) != null)
			{
				matter.Tag(Fields.Settlement_Amount, Award(matter), trial);
			}

			CalendarEvent follow_up = matter.Schedule("Conclude file and claim judgment", 3, [lawyer, matter.Client], null, trial.TillDate);

			matter.ClientSatisfaction += 1;

			return At(OnWon, follow_up.TillDate);
		}

		// A loss lowers satisfaction and defers the appeal offer. A reversal leads to OnWon and an
		// affirmation to OnLost.
		CalendarEvent appeal = matter.Schedule("Review judgment and consider appeal", 5, [lawyer, matter.Client], null, trial.TillDate);

		matter.ClientSatisfaction -= 1;

		return Defer(matter, appeal, delegate () { return Appeal.Offer(matter, lawyer, judge, appeal, OnWon, OnLost); });
	}

	static decimal SettlementAmount(Matter matter)
	{
		// The base is the contingency rate field's Amount, falling back to the matter type's
		// typical recovery. The multiplier is 0.40 plus 0.35 times NextDouble. With a base of
		// 100000 and a draw of 0.5 that gives 57500, then capped.
		return Cap(matter, Math.Round((matter.Field(Fields.NonPI_Contingency_rate)?.Amount ?? matter.Intake.MatterType.TypicalRecovery) * (0.40m + (decimal)matter.Firm.Dice.NextDouble() * 0.35m), 0));
	}

	static decimal Award(Matter matter)
	{
		// Same base as a settlement, but the multiplier is 1.1 plus the draw. A base of 100000
		// with 0.5 gives 160000 before the cap.
		return Cap(matter, Math.Round((matter.Field(Fields.NonPI_Contingency_rate)?.Amount ?? matter.Intake.MatterType.TypicalRecovery) * (1.1m + (decimal)matter.Firm.Dice.NextDouble()), 0));
	}

	static decimal Cap(Matter matter, decimal amount)
	{
		decimal? cap = matter.Field(Fields.Maximum_Recovery)?.Amount;

		// With no Maximum_Recovery field the amount passes unchanged. With a cap of 50000, an
		// amount of 57500 becomes 50000.
		return cap != null && amount > cap ? cap.Value : amount;
	}
}

/// <summary>
/// Offers the client an appeal once. Where the client takes it and can fund the retainer,
/// the appeal is filed, argued and decided.
/// </summary>
public static class Appeal
{
	/// <summary>
	/// onReversed and onAffirmed are the steps returned for each outcome. Every refusal or failure
	/// route leads to onAffirmed.
	/// </summary>
	public static ScenarioStepResult Offer(Matter matter, Person lawyer, Person judge, CalendarEvent from, ScenarioStep? onReversed, ScenarioStep? onAffirmed)
	{
		// The appeal is offered once, and the client may refuse it.
		if (matter.Field(Fields.Appeal_Considered) != null || !matter.Firm.Dice.Check(matter.Client.Wisdom, 16))
		{
			// Tagging only when the field is empty keeps an earlier outcome, such as Appealed,
			// from being overwritten when this is reached again.
			if (matter.Field(Fields.Appeal_Considered) == null)
			{
				matter.Tag(Fields.Appeal_Considered, FieldValues.Declined_or_withdrawn, from);
			}

			return new ScenarioStepResult { NextStep = onAffirmed, NextStep_At = from.TillDate };
		}

		CalendarEvent retainer = matter.Schedule("Receive instructions and retainer for the appeal", 2, [lawyer, matter.Client], null, from.TillDate);

		// The retainer is the same 205 later charged as the notice fee. If the client cannot cover
		// it, the appeal is dropped at the retainer's end.
		if (!ClientFunds.Cover(matter, retainer, 205, "a retainer for the appeal"))
		{
			matter.Tag(Fields.Appeal_Considered, FieldValues.No_funds_for_appeal, retainer);

			return new ScenarioStepResult { NextStep = onAffirmed, NextStep_At = retainer.TillDate };
		}

		matter.Tag(Fields.Appeal_Considered, FieldValues.Appealed, retainer);

		CalendarEvent notice = matter.Schedule("File notice of appeal and retain counsel", 25, [lawyer], null, retainer.TillDate);
		matter.Charge(notice, "Notice fee", 1, 205);

		// Submission is set no earlier than 180 days after the notice, with the trial judge
		// present.
		CalendarEvent submitted = matter.Schedule("Appeal to be submitted", 5, [lawyer, judge], null, notice.TillDate.AddDays(180));

		return ScenarioStep.After(matter, submitted, delegate ()
		{
			// Read when the appeal is decided, so the attorney assigned by then argues it.
			Person counsel = matter.RoleAssignments[StaffRoles.Attorney];

			// The difficulty is a fixed 13, adjusted by the attorney's proficiency in the practice
			// area.
			bool reversed = matter.Firm.Dice.Check(counsel.Intelligence, 13, counsel.Proficiency(matter.PracticeArea));

			matter.Tag(Fields.Appeal_Considered, reversed ? FieldValues.Reversed : FieldValues.Affirmed, submitted);

			CalendarEvent decision = matter.Schedule(reversed ? "Appeal allowed; proceed as ordered" : "Appeal dismissed; file closed", 4, [counsel, matter.Client], null, submitted.TillDate);

			if (reversed) { matter.ClientSatisfaction += 1; }

			return new ScenarioStepResult { NextStep = reversed ? onReversed : onAffirmed, NextStep_At = decision.TillDate };
		});
	}
}

/// <summary>
/// Covers an expenditure out of the client's funds: the payment is posted to the ledger,
/// the amount is held, and a letter about it goes to the client.
/// </summary>
public static class ClientFunds
{
	/// <summary>
	/// Returns false with no side effect when the client cannot cover the amount. Otherwise it
	/// pays, posts the ledger payment, holds the amount, and files and emails a covering letter,
	/// then returns true.
	/// </summary>
	public static bool Cover(Matter matter, CalendarEvent ask, decimal amount, string what)
	{
		if (!matter.Client.CanCover(amount)) { return false; }

		matter.Client.Pay(amount);

		matter.Ledger.Post(ask, TransactionType.Payment, amount, null);
		matter.Hold(amount);

		// The sender is the first Staff among the event's required people. LINQ's First throws if
		// there is none, so the ask event must include a staff member.
		Staff sender = ask.RequiredPeople.OfType<Staff>().First();

		DocumentFile letter = matter.AddDocument(Folders.Billing, DocumentCategories.Financial_Record, "Covering " + what, sender, ask);

		matter.SendEmail(sender, matter.Client, "Covering " + what, 1, ask.TillDate, letter);

		return true;
	}
}

/// <summary>
/// Sends a draft to the client and waits for the answer. The client either approves it,
/// or comments on it and receives a revised draft, round after round; each round makes
/// approval more likely.
/// </summary>
public static class ClientReview
{
	/// <summary>
	/// Sends the draft from the drafter and returns at once with no next step, only the send date.
	/// The approval continuation runs later from the email's WhenDone callback.
	/// </summary>
	public static ScenarioStepResult Of(Matter matter, DocumentFile draft, Person drafter, DateTime notBefore, Func<CalendarEvent, ScenarioStepResult> then)
	{
		CalendarEvent sent = matter.SendEmail(drafter, matter.Client, "Please review " + draft.Name + " (draft)", 1, notBefore, draft);

		return Await(matter, draft, drafter, sent, 0, then);
	}

	static ScenarioStepResult Await(Matter matter, DocumentFile draft, Person drafter, CalendarEvent sent, int round, Func<CalendarEvent, ScenarioStepResult> then)
	{
		sent.WhenDone = delegate ()
		{
			// A closed matter or a pending withdrawal silently ends the review, and the
			// continuation never runs.
			if (matter.ClosedOn != null || matter.WithdrawalDecision != null) { return; }

			if (matter.Status == MatterStatus.Stopped)
			{
				// While stopped, the response is handed to WhenResumed. Assigning it replaces any
				// callback stored there before.
				matter.WhenResumed = delegate () { Respond(matter, draft, drafter, sent, round, then); };
				return;
			}

			Respond(matter, draft, drafter, sent, round, then);
		};

		return new ScenarioStepResult { NextStep = null, NextStep_At = sent.TillDate };
	}

	static void Respond(Matter matter, DocumentFile draft, Person drafter, CalendarEvent sent, int round, Func<CalendarEvent, ScenarioStepResult> then)
	{
		Person current = Current(matter, drafter);

		if (Accepts(matter, matter.Client, current, round))
		{
			sent.WentWell = true;

			CalendarEvent approval = matter.ReceiveEmail(matter.Client, current, "Approved: " + draft.Name, sent.TillDate.AddDays(2), null, sent);
			matter.Note("Client approved " + draft.Name + ".", approval);

			// The continuation's result is queued only when it names a step. A null NextStep ends
			// the chain here.
			ScenarioStepResult next = then(approval);

			if (next.NextStep != null) { matter.AddStep(next); }

			return;
		}

		sent.WentWell = false;

		// A rejected round follows this chain: client comments two days after the send, a reply
		// email, a revision by the current drafter, and a resend. The next Await counts as round +
		// 1.
		CalendarEvent comments = matter.Schedule("Client review of " + draft.Name, 5, [matter.Client], null, sent.TillDate.AddDays(2));
		CalendarEvent reply = matter.ReceiveEmail(matter.Client, current, "Comments on " + draft.Name, comments.TillDate, null, sent);
		CalendarEvent revision = matter.Schedule("Revise " + draft.Name + " as the client asked", 5, [current], null, reply.TillDate);

		matter.Note("Client asked for changes to " + draft.Name + ".", revision);

		draft.AddVersion("Client comments", matter.Client, comments);
		draft.AddVersion("Revised after client comments", current, revision);

		CalendarEvent resent = matter.SendEmail(current, matter.Client, "Please review revised " + draft.Name + " (draft)", 1, revision.TillDate, draft, reply);

		Await(matter, draft, current, resent, round + 1, then);
	}

	/// <summary>
	/// An inactive staff drafter is replaced by whoever now holds that role. Otherwise the original
	/// drafter stays, even if inactive.
	/// </summary>
	static Person Current(Matter matter, Person drafter)
	{
		if (drafter is Staff staff && !staff.IsActive && matter.RoleAssignments.TryGetValue(staff.Role, out Person? replacement))
		{
			return replacement;
		}

		return drafter;
	}

	static bool Accepts(Matter matter, Person client, Person drafter, int round)
	{
		// The difficulty is 11 minus the drafter's Intelligence modifier, minus 3 per earlier
		// round. With a modifier of 1: round 0 needs 10, round 1 needs 7, round 2 needs 4.
		return matter.Firm.Dice.Check(client.Wisdom, 11 - matter.Firm.Dice.Modifier(drafter.Intelligence) - 3 * round);
	}
}

/// <summary>
/// The closing letter: prepared by the paralegal, then signed by the attorney, or revised
/// by the attorney where the draft falls short.
/// </summary>
public class ClosingLetterStep : ScenarioStep
{
	public ScenarioStep? OnSent { get; set; }
	public ScenarioStep? OnRevised { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

		CalendarEvent prepare = matter.Schedule("Prepare closing letter with the client's copies", 3, [paralegal]);
		DocumentFile letter = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Closing letter", paralegal, prepare);

		// The paralegal's Intelligence is checked against 6. On success the attorney only signs,
		// in 1 day. Otherwise a 3-day joint revision adds a version to the letter.
		if (matter.Firm.Dice.Check(paralegal.Intelligence, 6))
		{
			CalendarEvent send = matter.Schedule("Attorney review and signature", 1, [attorney], null, prepare.TillDate);

			return At(OnSent, send.TillDate);
		}

		CalendarEvent revise = matter.Schedule("Attorney review, comments and revision", 3, [attorney, paralegal], null, prepare.TillDate);

		letter.AddVersion("Attorney revision", attorney, revise);

		return At(OnRevised, revise.TillDate);
	}
}

/// <summary>
/// A conflict search against the adverse party, and the matter declined where the firm
/// already represents that party.
/// </summary>
public class ConflictCheckStep : ScenarioStep
{
	/// <summary>The adverse party to the matter being opened.</summary>
	public required PersonRole Against { get; init; }

	public ScenarioStep? OnCleared { get; set; }
	public ScenarioStep? OnConflict { get; set; }

	public override ScenarioStepResult Invoke(Matter matter)
	{
		Person attorney = matter.RoleAssignments[StaffRoles.Attorney];
		Person paralegal = matter.RoleAssignments[StaffRoles.Paralegal];

		Person adverse = matter.RoleAssignments[Against];

		CalendarEvent check = matter.Schedule("Conflict search against the firm's files", 2, [paralegal]);

		// Tags, documents and the outcome are all dated from the search event, and are set only
		// after it completes.
		return Defer(matter, check, delegate ()
		{
			matter.AddDocument(Folders.Intake, DocumentCategories.Report, "Conflict search", paralegal, check);
			matter.Tag(Fields.ConflictCheck_Date, check);
			matter.Tag(Fields.ConflictChecked_By, paralegal, check);

			// Represents decides the branch. Clearing records a note and goes to OnCleared at the
			// end of the search.
			if (!matter.Firm.Represents(adverse, matter))
			{
				matter.Tag(Fields.ConflcitCheck_Note, "Conflict search cleared; no common representation of " + adverse.FullName + ".", check);

				return At(OnCleared, check.TillDate);
			}

			// In a conflict, the decline event carries the rejection, intake status, lost reason
			// and note tags, plus the return letter.
			CalendarEvent decline = matter.Schedule("Decline the matter on the book to the extent of the conflict", 2, [attorney], null, check.TillDate);

			matter.Tag(Fields.Rejection_Date, decline);
			matter.Tag(Fields.Rejection_Reason, "Conflict of interest with a matter on the book", decline);
			matter.Tag(Fields.Intake_Status, FieldValues.Declined_or_withdrawn, decline);
			matter.Tag(Fields.Intake_Lost_Reason, FieldValues.Duplicate, decline);
			matter.Tag(Fields.ConflcitCheck_Note, "Conflict search showed common representation of " + adverse.FullName + "; matter returned to the initiating client", decline);

			matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Return of the file (conflict of interest)", attorney, decline);

			return At(OnConflict, decline.TillDate);
		});
	}
}
