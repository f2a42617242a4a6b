/*
 * Simulated legal matters run as chained scenario steps. Each Invoke reads people from the
 * matter's role assignments and schedules events, each starting no earlier than the previous
 * event's TillDate. It then files or versions documents and returns the next step with its start
 * time through ScenarioStep.At. Branches are chosen by matter.Firm.Dice.Check, usually inside a
 * ClientReview.Of or Defer callback. The successor properties are set from outside, and
 * DraftFormationDocumentsStep passes its agreement on to OperatingAgreementStep through
 * Input_Agreement.
 */
using System;

namespace UniversalMigrator.Extract.Simulation.AI
{
    public class MeansTestStep : ScenarioStep
    {
        /// <summary>
        /// Stored on the step object rather than the matter, so it carries over if the same
        /// instance runs again after OnReworked. Nothing in this class resets it.
        /// </summary>
        public int Attempts { get; set; } = 0;
        public ScenarioStep OnPassed { get; set; }
        public ScenarioStep OnReworked { get; set; }
        public ScenarioStep OnDismissed { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            // The manager captured here is used only for the first appointment; the decision
            // callback reads the Attorney role again as lawyer.
            var manager = matter.RoleAssignments[StaffRoles.Attorney];
            var assistant = matter.RoleAssignments[StaffRoles.Paralegal];
            var accountant = matter.Assign(ContactRoles.Accountant);
            var appraiser = matter.Assign(ContactRoles.Judge);
            var screening = matter.Schedule(d.jw.dos(), 8, [assistant, accountant, matter.Client]);
            var income = CaseFigures.MonthlyIncome(matter.Client);
            matter.Tag(d.jw.dny(), income, screening);
            // Tags a quarter of the monthly income, rounded with Math.Round's default to-even
            // rule: 3,450 gives 862.5, which becomes 862, while 3,470 gives 867.5, which becomes
            // 868.
            matter.Tag(d.jw.dnz(), Math.Round(income * 0.25m, 0), screening);
            // The report cannot start before the screening ends, and the questionnaire document
            // hangs on this report event.
            var report = matter.Schedule(d.jw.dot(), 10, [assistant], notBefore: screening.TillDate);
            var questionnaire = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, d.jw.dou(), assistant, report);
            var appointment = matter.Schedule(d.jw.dov(), 4, [manager], notBefore: report.TillDate);
            // A failed check adds a paralegal follow-up and a new questionnaire version, which
            // pushes back when client review can begin.
            if (!matter.Firm.Dice.Check(assistant.Intelligence, 8))
            {
                appointment = matter.Schedule(d.jw.dow(), 5, [assistant], notBefore: appointment.TillDate);
                questionnaire.AddVersion(d.jw.dnw(), assistant, appointment);
            }
            return ClientReview.Of(matter, questionnaire, assistant, appointment.TillDate, accepted => Defer(matter, accepted, () =>
            {
                var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
                // The second argument to Check drops from 11 on the first pass to 7 once Attempts
                // is 1. No other value is produced, because Attempts is only ever set to 1.
                var difficulty = 11 - 4 * Attempts;
                if (matter.Firm.Dice.Check(lawyer.Intelligence, difficulty, lawyer.Proficiency(matter.PracticeArea)))
                {
                    questionnaire.AddVersion(d.jw.elh(), lawyer, accepted);
                    matter.Tag(d.jw.dci(), d.jw.eli(), accepted);
                    return ScenarioStep.At(OnPassed, accepted.TillDate);
                }
                // The first failure schedules a supplement with the accountant and routes to
                // OnReworked. Any later failure falls through to dismissal.
                if (Attempts == 0)
                {
                    var supplement = matter.Schedule(d.jw.elj(), 8, [lawyer, accountant], notBefore: accepted.TillDate);
                    questionnaire.AddVersion(d.jw.elk(), lawyer, supplement);
                    Attempts = 1;
                    return ScenarioStep.At(OnReworked, supplement.TillDate);
                }
                // The order event starts at least 14 days after acceptance and is attributed to
                // the contact assigned under ContactRoles.Judge.
                var order = matter.Schedule(d.jw.ell(), 6, [appraiser], notBefore: accepted.TillDate.AddDays(14));
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, d.jw.elm(), appraiser, order);
                matter.Tag(d.jw.dci(), d.jw.eln(), order);
                var notice = matter.Schedule(d.jw.elo(), 4, [lawyer, matter.Client], notBefore: order.TillDate);
                // Dismissal is the only outcome here that lowers client satisfaction.
                matter.ClientSatisfaction -= 1;
                return ScenarioStep.At(OnDismissed, notice.TillDate);
            }));
        }
    }

    public class ContractDemandStep : ScenarioStep
    {
        /// <summary>
        /// OnRefused is used when the counterparty's Wisdom check fails. OnPaid is used when it
        /// passes, reached only after a payment event.
        /// </summary>
        public ScenarioStep OnPaid { get; set; }
        public ScenarioStep OnRefused { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var other = matter.RoleAssignments[ContactRoles.Counterparty];
            var draft = matter.Schedule(d.jw.dox(), 8, [attorney]);
            var demand = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, d.jw.doy(), attorney, draft);
            return ClientReview.Of(matter, demand, attorney, draft.TillDate, accepted =>
            {
                // The demand letter is emailed only after the client accepts it, and Defer runs
                // the decision once this email event exists.
                var sent = matter.SendEmail(attorney, other, d.jw.elp(), 2, notBefore: accepted.TillDate, document: demand);
                return Defer(matter, sent, () =>
                {
                    if (!matter.Firm.Dice.Check(other.Wisdom, 14)) return ScenarioStep.At(OnRefused, sent.TillDate);
                    // Payment starts no earlier than 14 days after the email. It involves the
                    // counterparty and the client, files an agreement and raises satisfaction by
                    // one.
                    var paid = matter.Schedule(d.jw.elq(), 3, [other, matter.Client], notBefore: sent.TillDate.AddDays(14));
                    matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, d.jw.elr(), attorney, paid);
                    matter.ClientSatisfaction += 1;
                    return ScenarioStep.At(OnPaid, paid.TillDate);
                });
            });
        }
    }

    public class DeadlockNoticeStep : ScenarioStep
    {
        public ScenarioStep OnBuyout { get; set; }
        public ScenarioStep OnRefused { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var other = matter.RoleAssignments[ContactRoles.Opposing_Member];
            var draft = matter.Schedule(d.jw.doz(), 6, [attorney]);
            var notice = matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, d.jw.dpa(), attorney, draft);
            return ClientReview.Of(matter, notice, attorney, draft.TillDate, accepted =>
            {
                var sent = matter.SendEmail(attorney, other, d.jw.ddg(), 2, notBefore: accepted.TillDate, document: notice);
                return Defer(matter, sent, () =>
                {
                    // Here a passed Wisdom check by the opposing member goes straight to OnBuyout
                    // at the email's end time. A failure adds a reply email dated at least 10 days
                    // later before going to OnRefused.
                    if (matter.Firm.Dice.Check(other.Wisdom, 12)) return ScenarioStep.At(OnBuyout, sent.TillDate);
                    var reply = matter.ReceiveEmail(other, attorney, d.jw.els(), notBefore: sent.TillDate.AddDays(10), inReplyTo: sent);
                    return ScenarioStep.At(OnRefused, reply.TillDate);
                });
            });
        }
    }

    public class ValuationStep : ScenarioStep
    {
        /// <summary>
        /// Single successor: this step has no branching, so every run ends at OnValued.
        /// </summary>
        public ScenarioStep OnValued { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var tax = matter.Assign(ContactRoles.Accountant);
            // The accountant's analysis is held back at least seven days from the firm clock's
            // current time.
            var analysis = matter.Schedule(d.jw.dpb(), 20, [tax], notBefore: matter.Firm.Clock.Now.AddDays(7));
            var report = matter.AddDocument(Folders.Work_Product, DocumentCategories.Report, d.jw.dpc(), tax, analysis);
            var fee = matter.Schedule(d.jw.dpd(), 4, [attorney, matter.Client], notBefore: analysis.TillDate);
            // The attorney adds a version to the accountant's report, timed on the fee meeting,
            // and OnValued starts when that meeting ends.
            report.AddVersion(d.jw.dpe(), attorney, fee);
            return ScenarioStep.At(OnValued, fee.TillDate);
        }
    }

    public class BuyoutNegotiationStep : ScenarioStep
    {
        public ScenarioStep OnAgreed { get; set; }
        public ScenarioStep OnRefused { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var other = matter.RoleAssignments[ContactRoles.Opposing_Member];
            var counsel = matter.Assign(ContactRoles.Opposing_Counsel);
            // Talks include the opposing counsel assigned just above, whose Charisma also feeds
            // the check in the callback.
            var talks = matter.Schedule(d.jw.dpf(), 10, [attorney, other, counsel]);
            return Defer(matter, talks, () =>
            {
                var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
                // The second argument is 11 plus Dice.Modifier of opposing counsel's Charisma, and
                // the attorney's proficiency in the practice area is passed as the third argument.
                if (!matter.Firm.Dice.Check(lawyer.Charisma,
                    11 + matter.Firm.Dice.Modifier(counsel.Charisma), lawyer.Proficiency(matter.PracticeArea)))
                    return ScenarioStep.At(OnRefused, talks.TillDate);
                // The agreement is drafted by the paralegal only after talks succeed, then goes to
                // client review.
                var draft = matter.Schedule(d.jw.elt(), 10, [paralegal], notBefore: talks.TillDate);
                var agreement = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, d.jw.elu(), paralegal, draft);
                return ClientReview.Of(matter, agreement, paralegal, draft.TillDate, accepted =>
                {
                    var close = matter.Schedule(d.jw.elv(), 4, [lawyer, matter.Client, other], notBefore: accepted.TillDate);
                    // The client's signing version is timed on the closing meeting, and
                    // satisfaction rises by one on this path.
                    agreement.AddVersion(d.jw.elw(), matter.Client, close);
                    matter.ClientSatisfaction += 1;
                    return ScenarioStep.At(OnAgreed, close.TillDate);
                });
            });
        }
    }

    public class DraftFormationDocumentsStep : ScenarioStep
    {
        public ScenarioStep OnApproved { get; set; }
        public ScenarioStep OnRevised { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var memo = matter.Schedule(d.jw.dpg(), 8, [paralegal]);
            // The custodian task and then the license task are chained after the memo. The
            // certificate document is timed on the memo, and the agreement is timed on the
            // custodian task.
            var custodian = matter.Schedule(d.jw.dph(), 20, [paralegal], notBefore: memo.TillDate);
            var license = matter.Schedule(d.jw.dpi(), 8, [attorney], notBefore: custodian.TillDate);
            matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, d.jw.dpj(), paralegal, memo);
            var agreement  = matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, d.jw.dkd(), paralegal, custodian);
            // The outcome is fixed here, before client review. A failed check adds a paralegal
            // revision and an agreement version, which moves back the date review starts from.
            var approved = matter.Firm.Dice.Check(paralegal.Intelligence, 7);
            if (!approved)
            {
                license = matter.Schedule(d.jw.dpk(), 6, [paralegal], notBefore: license.TillDate);
                agreement.AddVersion(d.jw.dnw(), paralegal, license);
            }
            return ClientReview.Of(matter, agreement, paralegal, license.TillDate, accepted =>
            {
                // Both successors are passed to Hand with a setter for Input_Agreement, which is
                // how OperatingAgreementStep gets the document it versions.
                ScenarioStep.Hand<OperatingAgreementStep>(step => step.Input_Agreement = agreement, OnApproved, OnRevised);
                return ScenarioStep.At(approved ? OnApproved : OnRevised, accepted.TillDate);
            });
        }
    }

    /// <summary>상호 예약.</summary>
    public class NameReservationStep : ScenarioStep
    {
        public ScenarioStep OnReserved { get; set; }
        public ScenarioStep OnTaken { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
            var searchResult = matter.Schedule(d.jw.dpl(), 3, [paralegal]);
            // The check uses the client's Intelligence, not the paralegal's. On success the
            // reservation is charged and a certificate is filed.
            if (matter.Firm.Dice.Check(matter.Client.Intelligence, 7))
            {
                var reservation = matter.Schedule(d.jw.dpm(), 2, [paralegal], notBefore: searchResult.TillDate);
                matter.Charge(reservation, d.jw.dpn(), 1, 40);
                matter.AddDocument(Folders.Instruments, DocumentCategories.Certificate, d.jw.dpo(), paralegal, reservation);
                return ScenarioStep.At(OnReserved, reservation.TillDate);
            }
            // When the check fails, a clearance meeting with the client follows the search and
            // OnTaken starts when it ends.
            var clearance = matter.Schedule(d.jw.dpp(), 3, [paralegal, matter.Client], notBefore: searchResult.TillDate);
            return ScenarioStep.At(OnTaken, clearance.TillDate);
        }
    }

    public class OperatingAgreementStep : ScenarioStep
    {
        /// <summary>
        /// Must be set before Invoke, because both branches call AddVersion on it.
        /// </summary>
        public DocumentFile Input_Agreement { get; set; }
        public ScenarioStep OnSigned { get; set; }
        public ScenarioStep OnDisputed { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var other = matter.RoleAssignments[ContactRoles.Member];
            var agreement = Input_Agreement;
            var negotiation = matter.Schedule(d.jw.dpq(), 10, [attorney, matter.Client, other], OptionalPeople(matter));
            // The second argument is 9 plus Dice.Modifier of the other member's Charisma. A pass
            // moves to a signing meeting, and a failure leads to a redline starting at least seven
            // days after negotiation.
            if (matter.Firm.Dice.Check(attorney.Charisma, 9 + matter.Firm.Dice.Modifier(other.Charisma), attorney.Proficiency(matter.PracticeArea)))
            {
                var signing = matter.Schedule(d.jw.dpr(), 3, [matter.Client, other], notBefore: negotiation.TillDate);
                agreement.AddVersion(d.jw.dps(), matter.Client, signing);
                return ScenarioStep.At(OnSigned, signing.TillDate);
            }
            var redline = matter.Schedule(d.jw.dpt(), 10, [attorney], notBefore: negotiation.TillDate.AddDays(7));
            agreement.AddVersion(d.jw.dpu(), attorney, redline);
            return ScenarioStep.At(OnDisputed, redline.TillDate);
        }
    }

    public class ShareholderDemandStep : ScenarioStep
    {
        public ScenarioStep OnResolved { get; set; }
        public ScenarioStep OnRefused { get; set; }
        public override ScenarioStepResult Invoke(Matter matter)
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // Opposing holds the Opposing_Shareholder role and is also the counterparty in the
            // Charisma check below.
            var opposing = matter.RoleAssignments[ContactRoles.Opposing_Shareholder];
            var draft = matter.Schedule(d.jw.dpv(), 10, [attorney]);
            var letter = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, d.jw.dpw(), attorney, draft);
            return ClientReview.Of(matter, letter, attorney, draft.TillDate, accepted =>
            {
                var sending = matter.SendEmail(attorney, opposing, d.jw.djq(), 2, notBefore: accepted.TillDate, document: letter);
                return Defer(matter, sending, () =>
                {
                    var lawyer = matter.RoleAssignments[StaffRoles.Attorney];
                    // The second argument is 12 plus Dice.Modifier of the opposing shareholder's
                    // Charisma, checked against the lawyer who holds the Attorney role when the
                    // callback runs.
                    if (!matter.Firm.Dice.Check(lawyer.Charisma,
                        12 + matter.Firm.Dice.Modifier(opposing.Charisma), lawyer.Proficiency(matter.PracticeArea)))
                        return ScenarioStep.At(OnRefused, sending.TillDate);
                    // Closing is scheduled with optional people and a date 14 days after the email
                    // ends.
                    var closing = matter.Schedule(d.jw.elx(), 10, [lawyer, matter.Client, opposing], OptionalPeople(matter), sending.TillDate.AddDays(14));
                    // A single closing event both creates the settlement agreement and receives
                    // the client's version.
                    matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, d.jw.ely(), lawyer, closing).AddVersion(d.jw.drs(), matter.Client, closing);
                    matter.ClientSatisfaction += 1;
                    return ScenarioStep.At(OnResolved, closing.TillDate);
                });
            });
        }
    }
}
