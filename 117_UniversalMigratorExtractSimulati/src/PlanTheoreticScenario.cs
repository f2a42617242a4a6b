using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A taken deposition. The lead attorney books the record with the client,
/// and a client who cannot fund the stenography deposit calls the deposition
/// off on <see cref="OnSkipped"/>. Otherwise the attorney prepares, the
/// witness sits with opposing counsel two weeks later, the stenographer's
/// fee is charged and the transcript is filed as a discovery document before
/// the branch continues on <see cref="OnTaken"/>.
/// </summary>
public class DepositionStep : ScenarioStep
{
    /// <summary>The role of the person whose pre-trial deposition is taken (e.g. <see cref="ContactRoles.Opposing_Counsel"/>).</summary>
    public required PersonRole Witness { get; init; }

    /// <summary>What the deposition is about.</summary>
    public required string Of { get; init; }

    /// <summary>Taken on the record.</summary>
    public ScenarioStep? OnTaken { get; set; }

    /// <summary>Called off because the client could not fund the record.</summary>
    public ScenarioStep? OnSkipped { get; set; }

    /// <param name="matter">The simulated case file.</param>
    /// <returns>The matter's next step.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        // The witness role must already be assigned on the matter. Only opposing counsel is
        // assigned here.
        var witness = matter.RoleAssignments[Witness];
        // Opposing counsel is assigned on every run, even when the deposition is called off.
        var witnessLawyer = matter.Assign(ContactRoles.Opposing_Counsel);
        var booking = matter.Schedule("Scheduling " + Of, 2, [attorney, matter.Client]);
        // Only the booking slot exists when funding fails. The branch continues from its end and
        // nothing else is scheduled or charged.
        if (!ClientFunds.Cover(matter, booking, 1200, "Stenography deposit for " + Of))
        {
            matter.Tag(AccountingOutcomes.Held_For_Client_Funding, "The attorney must book the record before the client funds it, so the deposition is called off.", booking);
            return ScenarioStep.At(OnSkipped, booking.TillDate);
        }

        var examination = matter.Schedule("Deposition of " + Of, 12, [attorney], notBefore: booking.TillDate);
        // The transcript is dated two weeks after the examination ends. The witness and opposing
        // counsel are attendees here, not at the examination itself.
        var transcript = matter.Schedule("Deposition transcript of " + Of, 40, [attorney, witness, witnessLawyer], notBefore: examination.TillDate.AddDays(14));
        // The 1,200 charged here matches the deposit checked above.
        matter.Charge(transcript, "Stenographic deposition", 1m, 1200);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Production, "Deposition transcript of " + Of, attorney, transcript, false);
        matter.Tag(AccountingOutcomes.Favorable, "The record is taken!", transcript);
        return ScenarioStep.At(OnTaken, transcript.TillDate);
    }
}

/// <summary>
/// An injury matter's demand against the defendant's insurer: the lead
/// attorney asks for three times the special damages, capped at the policy
/// limits, and drafts the demand letter. Once the client approves it through
/// <see cref="ClientReview"/>, the letter is emailed to the adjuster. An
/// attorney who fails to persuade the adjuster sends the matter to
/// <see cref="OnSuit"/>; otherwise the insurer offers part of the demand,
/// and the client either declines it, which also leads to suit, or signs a
/// release and the settlement is recorded before <see cref="OnSettled"/>.
/// </summary>
public class InjuryDemandStep : ScenarioStep
{
    /// <summary>An offer to settle.</summary>
    public ScenarioStep? OnSettled { get; set; }

    /// <summary>No agreement — the matter goes to suit.</summary>
    public ScenarioStep? OnSuit { get; set; }

    /// <param name="matter">The simulated case file.</param>
    /// <returns>The matter's next step.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var adjuster = matter.RoleAssignments[ContactRoles.Insurance_Adjuster];
        // Without recorded special damages, the demand works from 10,000.
        var bills = matter.Field(FieldNames.Special_Damages)?.Amount ?? 10000m;
        // This fallback makes the cap equal to the bills themselves.
        var limit = matter.Field(FieldNames.Policy_Limits)?.Amount ?? bills;
        // The demand is three times the special damages, capped at the policy limits. Bills of
        // 10,000 with limits of 25,000 ask 25,000, and with limits of 50,000 ask 30,000. With no
        // limits recorded, the limit falls back to the bills, so the demand equals the bills.
        var asked = Math.Min(limit, Math.Round(bills * 3, 0));
        matter.Tag(AccountingOutcomes.Demand, asked);
        var letter = matter.Schedule($"Demand for {asked:C0}", 12, [attorney]);
        var demand = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Demand letter", attorney, letter);
        return ClientReview.Of(matter, demand, attorney, letter.TillDate, accepted =>
        {
            var sending = matter.SendEmail(attorney, adjuster, "Settlement demand", 2, accepted.TillDate, demand);
            // The demand is tagged again on the sending slot. This ties the amount to the date it
            // actually reached the adjuster, not only to the draft.
            matter.Tag(AccountingOutcomes.Demand, asked, sending);
            // Everything after the email runs only once the sending slot completes. Offers and
            // suits are dated from its end.
            return Defer(matter, sending, () =>
            {
                // The attorney is read again inside the deferred callback, so the check uses
                // whoever holds the role when the email is done, not when the letter was drafted.
                var planner = matter.RoleAssignments[StaffRoles.Attorney];
                // The adjuster's Wisdom modifier raises the difficulty from 10. The attorney adds
                // proficiency in the matter's practice area.
                if (!matter.Firm.Dice.Check(planner.Charisma, 10 + matter.Firm.Dice.Modifier(adjuster.Wisdom), planner.Proficiency(matter.PracticeArea)))
                {
                    return ScenarioStep.At(OnSuit, sending.TillDate);
                }

                // The insurer concedes between 35% and just under 80% of the demand. A demand of
                // 30,000 at a concession of 0.5 gives an offer of 15,000.
                var concede = 0.35m + (decimal)matter.Firm.Dice.NextDouble() * 0.45m;
                // The offer is capped at the policy limits, as the demand was. Math.Round with no
                // mode rounds a midpoint to the even whole dollar.
                var offerAmount = Math.Min(limit, Math.Round(asked * concede, 0));
                // The offer arrives three weeks after the demand is sent.
                var offer = matter.Schedule($"Offer of {offerAmount:C0} from the insurer", 5, [planner, matter.Client], notBefore: sending.TillDate.AddDays(21));
                matter.Tag(AccountingOutcomes.Offer, offerAmount, offer);
                return Defer(matter, offer, () =>
                {
                    // The role is re-read here for the same reason as the planner above, because
                    // this callback runs later still.
                    var counsel = matter.RoleAssignments[StaffRoles.Attorney];
                    // A matter with no special damages on record (zero or negative) counts every
                    // offer as covering the bills, so the client takes the easiest check.
                    var underDemand = bills <= 0 || offerAmount >= bills;
                    var nearDemand = bills > 0 && offerAmount >= bills / 2;
                    // The client's Wisdom check gets harder as the offer falls below the bills.
                    // With bills of 10,000, an offer of 15,000 needs 6, an offer of 6,000 needs
                    // 10, and an offer of 4,000 needs 15. Failing it means the client declines and
                    // the matter goes to suit.
                    var notWorthTheFee = underDemand ? 6 : nearDemand ? 10 : 15;
                    if (!matter.Firm.Dice.Check(matter.Client.Wisdom, notWorthTheFee, 0))
                    {
                        var suit = matter.Schedule("File suit", 2, [counsel], notBefore: offer.TillDate);
                        return ScenarioStep.At(OnSuit, suit.TillDate);
                    }

                    var signing = matter.Schedule("Sign release", 5, [counsel, matter.Client, paralegal], notBefore: offer.TillDate);
                    matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Release", paralegal, signing).AddVersion("Executed", matter.Client, signing);
                    matter.Tag(AccountingOutcomes.Accepted_Offer, offerAmount, signing);
                    // The settlement is recorded at the signing slot, which the branch uses as its
                    // date.
                    matter.RecordSettlement(signing, offerAmount);
                    matter.ClientSatisfaction++;
                    return ScenarioStep.At(OnSettled, signing.TillDate);
                });
            });
        });
    }
}

/// <summary>
/// An injury matter's investigation: the paralegal meets the client and
/// reviews the medical records, the special damages and the policy limits
/// are recorded, the treating physician performs a functional capacity
/// evaluation that sets the diagnosis, and the attorney prepares the
/// medical chronology.
/// </summary>
public class InjuryInvestigationStep : ScenarioStep
{
    /// <summary>The investigation is complete.</summary>
    public ScenarioStep? OnInvestigated { get; set; }

    /// <summary>
    /// Assigns the matter's contacts (the client's treating physician and
    /// adjuster), books the initial consultation, records the special
    /// damages and policy limits, takes the physician's evaluation and its
    /// diagnosis, and schedules the medical-chronology memo.
    /// </summary>
    /// <param name="matter">The simulated case file.</param>
    /// <returns>The matter's next step once the memo is done.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var physician = matter.Assign(ContactRoles.Physician);
        // The adjuster is assigned here because the demand step reads it from the role assignments
        // rather than assigning it.
        matter.Assign(ContactRoles.Insurance_Adjuster);
        var visit = matter.Schedule("Initial consultation and medical records review", 15, [matter.Client, paralegal]);
        matter.Charge(visit, "Office visit", 80m, 1m);
        matter.AddDocument(Folders.Client_Documents, DocumentCategories.Report, "Expert examination addendum", matter.Client, visit);

        // Medical malpractice scales the rolled special damages by 5,000 per point, and every
        // other matter type by 500. The check compares the type name exactly.
        var bills = matter.Intake.MatterType.Name == "Medical_Malpractice" ? 5000m : 500m;
        matter.Tag(FieldNames.Special_Damages, bills * matter.Firm.Dice.Roll(40), visit);
        // The policy limits are picked from a fixed set. The demand step later caps both the
        // demand and the offer by this value.
        matter.Tag(FieldNames.Policy_Limits, matter.Firm.Dice.Pick(CaseFigures.PolicyLimits), visit);

        var exam = matter.Schedule("Functional capacity evaluation", 10, [physician], notBefore: visit.TillDate);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, "Expert functional-capacity report", physician, exam);
        // The physician is tagged as the diagnosis on the evaluation slot.
        matter.Tag(AccountingOutcomes.Diagnosis, physician, exam);

        var plan = matter.Schedule("Medical chronology memorandum", 10, [attorney, matter.Client], OptionalPeople(matter), notBefore: exam.TillDate);
        matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, "Medical chronology", attorney, plan);
        return ScenarioStep.At(OnInvestigated, plan.TillDate);
    }
}

/// <summary>
/// Retains an independent expert to assess a disputed claim on its merits.
/// A client who cannot fund the fee leaves the claim unsupported. Otherwise
/// the paralegal collects the client's questionnaire, the physician reviews
/// the records and the expert reports; the expert's wisdom decides whether
/// the report supports the claim, which leads to a certificate of merit, or
/// the attorney declines to plead.
/// </summary>
public class ExpertReviewStep : ScenarioStep
{
    /// <summary>The expert's report supports the injury claim; investigation proceeds.</summary>
    public ScenarioStep? OnSupported { get; set; }

    /// <summary>The expert's report does not support the claim; the disputed intake stalls.</summary>
    public ScenarioStep? OnUnsupported { get; set; }

    /// <summary>
    /// The lead attorney commissions an independent expert, who reads the
    /// examining treating physician's chart and gives a report on merits.
    /// </summary>
    /// <param name="matter">The simulated disputed case file.</param>
    /// <returns>The litigation planner's next step.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        // The physician must already be assigned, typically by the injury investigation. The
        // expert is newly assigned.
        var physician = matter.RoleAssignments[ContactRoles.Physician];
        var expert = matter.Assign(ContactRoles.Expert_Witness);
        var booking = matter.Schedule("Retaining expert review", 2, [attorney, matter.Client]);
        // On a funding failure, the booking is marked as not going well and a declining letter is
        // filed. The branch leaves through the same exit as an unsupported report.
        if (!ClientFunds.Cover(matter, booking, 2500, "Expert review retainer"))
        {
            booking.WentWell = false;
            matter.Tag(AccountingOutcomes.Held_For_Client_Funding, "The lead attorney must book the expert before the client funds the examination, so no report is paid for.", booking);
            matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Letter declining expert retention", attorney, booking);
            return ScenarioStep.At(OnUnsupported, booking.TillDate);
        }
        var collect = matter.Schedule("Collecting client questionnaire", 4, [paralegal], notBefore: booking.TillDate);
        // The physician's review starts two weeks after the questionnaire is collected.
        var paper = matter.Schedule("Second opinion physician records review", 8, [physician], notBefore: collect.TillDate.AddDays(14));
        matter.Charge(paper, "Expert consultation", 200m, 1m);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, "Examining physician chart review", physician, paper);
        var review = matter.Schedule("Expert assessment of examining physician chart", 16, [expert], notBefore: paper.TillDate);
        // The review fee is charged at the same 2,500 that the retainer check required.
        matter.Charge(review, "Expert review fee", 1m, 2500);
        matter.AddDocument(Folders.Work_Product, DocumentCategories.Memorandum, "Expert report", expert, review);
        return Defer(matter, review, () =>
        {
            var planner = matter.RoleAssignments[StaffRoles.Attorney];
            // The report's support rests only on the expert's Wisdom against a flat 10, with no
            // proficiency bonus.
            if (!matter.Firm.Dice.Check(expert.Wisdom, 10, 0))
            {
                var declining = matter.Schedule("Declining to plead", 4, [planner, matter.Client], notBefore: review.TillDate);
                // A report that does not support the claim lowers client satisfaction. A
                // supporting one leaves it unchanged.
                matter.ClientSatisfaction--;
                return ScenarioStep.At(OnUnsupported, declining.TillDate);
            }
            var petition = matter.Schedule("Drafting petition", 6, [planner, expert], notBefore: review.TillDate);
            matter.AddDocument(Folders.Pleadings, DocumentCategories.Certificate, "Certificate of merit", expert, petition);
            return ScenarioStep.At(OnSupported, petition.TillDate);
        });
    }
}

/// <summary>
/// A workers'-compensation matter's first act: the paralegal drafts the
/// claim petition with the client, and once the client authorizes it
/// through <see cref="ClientReview"/> the claim is filed with the agency and
/// notice is served on the employer. The adjuster's coverage determination,
/// weighed against the attorney's persuasion, either accepts the claim with
/// a benefits notice and a hearing, or puts a notice of controversion on
/// the record.
/// </summary>
public class WorkersClaimStep : ScenarioStep
{
    /// <summary>Coverage accepted — the claim proceeds to a hearing.</summary>
    public ScenarioStep? OnAccepted { get; set; }

    /// <summary>Coverage denied — the claim stalls.</summary>
    public ScenarioStep? OnDenied { get; set; }

    /// <param name="matter">The simulated workers'-compensation consumer's case file.</param>
    /// <returns>The matter's next step — a hearing, or the denial when coverage is not accepted.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var employer = matter.RoleAssignments[ContactRoles.Employer];
        // The adjuster is assigned here, where the injury path assigns it during investigation.
        var adjuster = matter.Assign(ContactRoles.Insurance_Adjuster);
        var drafting = matter.Schedule("Drafting claim petition", 8, [paralegal, matter.Client]);
        var claim = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration, "Workers' compensation claim petition", paralegal, drafting);
        return ClientReview.Of(matter, claim, paralegal, drafting.TillDate, accepted =>
        {
        var filing = matter.Schedule("Filing claim with the agency", 3, [paralegal], notBefore: accepted.TillDate);
        matter.Charge(filing, "Office visit", 40m, 1m);
        // The filing slot is stored on the matter as its filing.
        matter.Filing = filing;
        // The notice email is not awaited. The determination is dated from the filing, not from
        // this send.
        matter.SendEmail(paralegal, employer, "Notice of claim served", 1, filing.TillDate, claim);
        // The determination comes three weeks after filing.
        var decision = matter.Schedule("Coverage determination", 6, [adjuster], notBefore: filing.TillDate.AddDays(21));
        return Defer(matter, decision, () =>
        {
            var planner = matter.RoleAssignments[StaffRoles.Attorney];
            // This check is one point harder than the injury demand's, at 11 plus the adjuster's
            // Wisdom modifier.
            if (matter.Firm.Dice.Check(planner.Charisma, 11 + matter.Firm.Dice.Modifier(adjuster.Wisdom), planner.Proficiency(matter.PracticeArea)))
            {
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, "Notice of temporary total disability benefits", adjuster, decision);
                var hearing = matter.Schedule("Hearing on the claim", 3, [planner, matter.Client], notBefore: decision.TillDate);
                matter.ClientSatisfaction++;
                return ScenarioStep.At(OnAccepted, hearing.TillDate);
            }
            matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice, "Notice of controversion", adjuster, decision);
            return ScenarioStep.At(OnDenied, decision.TillDate);
        });
        });
    }
}

/// <summary>
/// A workers'-compensation matter's hearing: the physician files a report
/// with the claimant, the attorney drafts a pretrial memorandum, and the
/// claimant, the employer and the hearing officer attend. The attorney's
/// argument against the physician's findings decides whether the officer
/// awards or denies the claim; the order is filed and the client's
/// satisfaction follows the result.
/// </summary>
public class CompensationHearingStep : ScenarioStep
{
    /// <summary>The award stands; the remedies full adjudication proceeds.</summary>
    public ScenarioStep? OnAwarded { get; set; }

    /// <summary>The claim is denied.</summary>
    public ScenarioStep? OnDenied { get; set; }

    /// <summary>
    /// Builds the hearing record from the physician's report and the
    /// pretrial memorandum and takes the officer's order through the action
    /// die.
    /// </summary>
    /// <param name="matter">The simulated workers'-compensation consumer's case file.</param>
    /// <returns>The matter's next step — an award, or a denial.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var employer = matter.RoleAssignments[ContactRoles.Employer];
        // The physician is assigned again at the hearing, so a physician already set by an earlier
        // step may be replaced.
        var physician = matter.Assign(ContactRoles.Physician);
        var officer = matter.Assign(ContactRoles.Hearing_Officer);
        var evidence = matter.Schedule("Pretrial filing of hearing evidence", 8, [physician, matter.Client]);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Report, "Initial treating provider report", physician, evidence);
        var prep = matter.Schedule("Drafting pretrial memorandum", 10, [attorney], notBefore: evidence.TillDate);
        // The hearing is set thirty days after the memorandum is finished.
        var hearing = matter.Schedule("Hearing for award", 15, [attorney, matter.Client, employer, officer], OptionalPeople(matter), notBefore: prep.TillDate.AddDays(30));
        return Defer(matter, hearing, () =>
        {
            var planner = matter.RoleAssignments[StaffRoles.Attorney];
            // The attorney argues on Intelligence against 10 plus the physician's Wisdom modifier.
            // A stronger medical report makes the award harder to win.
            var won = matter.Firm.Dice.Check(planner.Intelligence, 10 + matter.Firm.Dice.Modifier(physician.Wisdom), planner.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, won ? "Memorandum decision and order" : "Order of denial", officer, hearing);
            // Client satisfaction moves by one either way, so every hearing changes it.
            if (won) matter.ClientSatisfaction++;
            else matter.ClientSatisfaction--;
            return ScenarioStep.At(won ? OnAwarded : OnDenied, hearing.TillDate);
        });
    }
}

/// <summary>
/// An intellectual-property matter's first act: the attorney drafts a
/// cease-and-desist letter, and once the client authorizes it through
/// <see cref="ClientReview"/> it is emailed to the infringer. An infringer
/// who complies negotiates a ceasing agreement two weeks later
/// (<see cref="OnComplied"/>); otherwise the matter continues on
/// <see cref="OnRefused"/>.
/// </summary>
public class CeaseAndDesistStep : ScenarioStep
{
    /// <summary>The infringer ceases; a signed ceasing agreement.</summary>
    public ScenarioStep? OnComplied { get; set; }

    /// <summary>The infringer does not comply — the matter stalls.</summary>
    public ScenarioStep? OnRefused { get; set; }

    /// <param name="matter">The simulated intellectual-property consumer's case file.</param>
    /// <returns>The matter's next step — a signed agreement, or a refusal.</returns>
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        // The infringer must already be assigned on the matter.
        var infringer = matter.RoleAssignments[ContactRoles.Infringer];
        var letter = matter.Schedule("Drafting cease-and-desist letter", 10, [attorney]);
        var demand = matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter, "Cease-and-desist letter", attorney, letter);
        return ClientReview.Of(matter, demand, attorney, letter.TillDate, accepted =>
        {
        var sending = matter.SendEmail(attorney, infringer, "Cease and desist", 2, accepted.TillDate, demand);
        return Defer(matter, sending, () =>
        {
            // Compliance rests on the infringer's Constitution against a flat 14, with no check by
            // the attorney.
            if (matter.Firm.Dice.Check(infringer.Constitution, 14, 0))
            {
                var planner = matter.RoleAssignments[StaffRoles.Attorney];
                // The agreement is negotiated two weeks after the letter is sent.
                var signing = matter.Schedule("Negotiating ceasing agreement", 5, [planner, infringer], notBefore: sending.TillDate.AddDays(14));
                matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, "Ceasing agreement", infringer, signing);
                matter.ClientSatisfaction++;
                return ScenarioStep.At(OnComplied, signing.TillDate);
            }
            // A refusal continues from the send date, and nothing further is filed.
            return ScenarioStep.At(OnRefused, sending.TillDate);
        });
        });
    }
}
