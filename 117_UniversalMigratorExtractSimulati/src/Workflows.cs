/*
 * Builds, on each call, a fresh graph of legal-matter steps for the simulation. Every public
 * factory returns a Workflow or Scenario whose ScenarioStep objects are newly created and then
 * linked by assigning each outcome property, such as OnFiled or OnDenied, to the step that
 * follows. A matter's Workflow holds an intake Scenario from Intake, one or more body scenarios,
 * and the Scenario from Closing, and most terminal outcomes point at that closing scenario's
 * Entry. Self-assignments such as hearing.OnContinued = hearing model a step that is held again
 * until it resolves. Step is the shared helper that names every step and turns null role lists
 * into empty ones, and the criminal charges share OpenCase and Case, so each charge builder only
 * supplies the steps that come before or replace the common chain.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Simulation.Data;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Hand-authored legal workflows, one per matter type, each following the lifecycle that matter type implies.</summary>
public static class Workflows
{
    /// <summary>Adoption: a petition is drafted and filed, a home study is ordered, consent is gathered or contested, and the court grants or continues the hearing.</summary>
    public static Workflow Adoption()
        => CreateAdoption();

    /// <summary>
    /// Creates four body steps and a closing scenario, then links them as draft, home study,
    /// consent, hearing and closing. Intake receives the draft step as its continuation, with the
    /// birth parent as the adverse party, so the intake scenario gets a conflict check. Both
    /// consent outcomes lead to the hearing, so consent alone never ends the matter.
    /// </summary>
    static Workflow
        CreateAdoption()
    {
        // Step is given only a name, so it turns both role lists into empty lists and this step
        // carries no optional staff or contacts.
        DraftAdoptionPetitionStep draft = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DraftAdoptionPetition)
        };
        // The attorney is listed as the only optional staff role on the home study step.
        HomeStudyStep study = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.OrderHomeStudy,
                [StaffRoles.Attorney])
        };
        // The paralegal is the optional staff role for gathering consent.
        AdoptionConsentStep consent = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.GatherConsent,
                [StaffRoles.Paralegal])
        };
        // An explicit empty staff array is passed so that the contact roles can be given as the
        // third argument; the hearing lists opposing counsel and the guardian ad litem as
        // contacts.
        AdoptionHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AdoptionHearing,
                Array.Empty<PersonRole>(),
                [ContactRoles.Opposing_Counsel, ContactRoles.Guardian_Ad_Litem])
        };
        // The closing scenario is built before the wiring because its Entry step is assigned to
        // the hearing's granted outcome below.
        Scenario close = Closing();

        // Each assignment records which step an outcome leads to; filing the draft moves to the
        // home study, and a finished study moves to consent.
        draft.OnFiled = study;
        study.OnStudied = consent;
        consent.OnConsented = hearing;
        consent.OnContested = hearing;   // a parent declines and the consent is litigated
        hearing.OnGranted = close.Entry;
        // Of the hearing outcomes set here, only OnGranted leads away from the hearing, so a
        // continued hearing repeats until it is granted.
        hearing.OnContinued = hearing;   // a continued hearing holds again

        // The body scenario reuses the matter name as its scenario name. The same draft instance
        // is both intake's continuation and the body's first step, so intake and body share one
        // step object.
        return new Workflow
        {
            Name = EventTaxonomy.MatterAdoption,
            Scenarios =
            [
                Intake(draft, ContactRoles.Birth_Parent),
                new Scenario { Name = EventTaxonomy.MatterAdoption, Steps = [draft, study, consent, hearing] },
                close
            ]
        };
    }

    /// <summary>Bankruptcy: credit counseling before anything, the means test and schedules, the § 341 meeting with a continuance, and discharge with its deadline.</summary>
    public static Workflow Bankruptcy()
        => CreateBankruptcy();

    /// <summary>Chapter 13: counseling, the repayment plan, the § 341 meeting, the plan's confirmation, then the payments until discharge.</summary>
    public static Workflow Chapter_13_Bankruptcy()
        => CreateChapter13();

    /// <summary>
    /// Links credit counseling, means test, schedules, creditors meeting and discharge in one line.
    /// Counseling, the means test, the meeting and discharge each have a self-loop for overdue,
    /// reworked or continued outcomes. Two outcomes end the matter early at closing: a dismissal at
    /// the means test and a dismissal at discharge.
    /// </summary>
    static Workflow
        CreateBankruptcy()
    {
        // Counseling carries no optional staff or contacts.
        CreditCounselingStep counseling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CreditCounseling)
        };
        // The means test lists the attorney as optional staff, as do the schedules.
        MeansTestStep means = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.MeansTest,
                [StaffRoles.Attorney])
        };
        BankruptcySchedulesStep schedules = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Schedules,
                [StaffRoles.Attorney])
        };
        // Passing an empty staff array with no third argument gives a step with no staff and no
        // contacts, the same result as passing nothing.
        CreditorsMeetingStep meeting = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CreditorsMeeting,
                Array.Empty<PersonRole>())
        };
        // Discharge lists the paralegal as optional staff.
        DischargeStep discharge = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Discharge,
                [StaffRoles.Paralegal])
        };
        // Built before the wiring because three outcomes below point at its Entry.
        Scenario close = Closing();

        // Counseling has two outcomes here: completed moves to the means test and overdue repeats
        // counseling.
        counseling.OnCompleted = means;
        counseling.OnOverdue = counseling;
        means.OnPassed = schedules;
        means.OnReworked = means;
        // A dismissal at the means test skips schedules, meeting and discharge and goes straight
        // to closing.
        means.OnDismissed = close.Entry;
        schedules.OnFiled = meeting;
        // An examined meeting moves to discharge; a continued meeting repeats the meeting step.
        meeting.OnExamined = discharge;
        meeting.OnContinued = meeting;
        // Discharged and dismissed both close the matter; only an overdue discharge repeats the
        // step.
        discharge.OnDischarged = close.Entry;
        discharge.OnDismissed = close.Entry;
        discharge.OnOverdue = discharge;

        // Intake continues into counseling with the creditor role as adverse party, which adds a
        // conflict check before the consultation.
        return new Workflow
        {
            Name = EventTaxonomy.MatterBankruptcy,
            Scenarios =
            [
                Intake(counseling, ContactRoles.Creditor),
                new Scenario { Name = EventTaxonomy.BankruptcyCaseScenario, Steps = [counseling, means, schedules, meeting, discharge] },
                close
            ]
        };
    }

    /// <summary>
    /// Reuses the counseling, creditors meeting and discharge step types from the bankruptcy
    /// builder but creates them anew, so this graph shares no objects with it. In place of the
    /// means test and schedules it has a plan, a confirmation and plan payments. The chain is
    /// counseling, plan, meeting, confirmation, payments, discharge and closing.
    /// </summary>
    static Workflow
        CreateChapter13()
    {
        CreditCounselingStep counseling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CreditCounseling)
        };
        // The plan step lists the attorney as optional staff.
        Chapter13PlanStep plan = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Chapter13Plan,
                [StaffRoles.Attorney])
        };
        CreditorsMeetingStep meeting = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CreditorsMeeting,
                Array.Empty<PersonRole>())
        };
        // Confirmation and the payments step both carry no optional staff or contacts.
        ConfirmationStep confirmation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Confirmation,
                Array.Empty<PersonRole>())
        };
        PlanPaymentsStep payments = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.PlanPayments,
                Array.Empty<PersonRole>())
        };
        DischargeStep discharge = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Discharge,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // Completed counseling moves to the plan; overdue counseling repeats.
        counseling.OnCompleted = plan;
        counseling.OnOverdue = counseling;
        plan.OnFiled = meeting;
        meeting.OnExamined = confirmation;
        meeting.OnContinued = meeting;
        // Confirmation has three outcomes: confirmed moves to payments, continued repeats
        // confirmation, and denied closes the matter without payments or discharge.
        confirmation.OnConfirmed = payments;
        confirmation.OnContinued = confirmation;
        confirmation.OnDenied = close.Entry;
        payments.OnCompleted = discharge;
        // A default during payments skips discharge and goes straight to closing; completed
        // payments lead to discharge.
        payments.OnDefaulted = close.Entry;
        discharge.OnDischarged = close.Entry;
        discharge.OnDismissed = close.Entry;
        discharge.OnOverdue = discharge;

        // Intake continues into counseling with the creditor as adverse party, and the body
        // scenario lists all six steps in order.
        return new Workflow
        {
            Name = EventTaxonomy.MatterChapter13,
            Scenarios =
            [
                Intake(counseling, ContactRoles.Creditor),
                new Scenario { Name = EventTaxonomy.Chapter13Scenario, Steps = [counseling, plan, meeting, confirmation, payments, discharge] },
                close
            ]
        };
    }

    /// <summary>LLC formation: reserve a name, draft the articles and operating agreement over client reviews, then file.</summary>
    public static Workflow
        LLC_Formation()
        => CreateLlcFormation();

    /// <summary>
    /// Links name reservation, document drafting, operating agreement and state filing, then
    /// closing. The reservation and the agreement each loop on their setback outcome, and both
    /// filing outcomes close the matter.
    /// </summary>
    static Workflow
        CreateLlcFormation()
    {
        // Name reservation and document drafting carry no optional staff or contacts.
        NameReservationStep reserve = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReserveName)
        };
        DraftFormationDocumentsStep draft = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DraftFormationDocuments)
        };
        // The operating agreement lists the paralegal as optional staff.
        OperatingAgreementStep agreement = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.OperatingAgreement,
                [StaffRoles.Paralegal])
        };
        // The filing step names the member and the accountant as optional contacts, with no staff.
        StateFilingStep filing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.StateFiling,
                Array.Empty<PersonRole>(),
                [ContactRoles.Member, ContactRoles.Accountant])
        };
        Scenario close = Closing();

        // A reserved name moves on to drafting.
        reserve.OnReserved = draft;
        reserve.OnTaken = reserve;     // taken name, try another
        draft.OnApproved = agreement;
        // Both approval and revision of the draft move on to the agreement, so a revised draft is
        // not drafted again in this graph.
        draft.OnRevised = agreement;
        agreement.OnSigned = filing;
        agreement.OnDisputed = agreement;   // member terms disputed
        // Filed and refiled both close the matter.
        filing.OnFiled = close.Entry;
        filing.OnRefiled = close.Entry;     // rejected, amended, refiled

        // The body is split in two scenarios: formation holds reserve, draft and agreement, and
        // filing sits alone in its own scenario, while agreement.OnSigned still links across to
        // it.
        return new Workflow
        {
            Name = EventTaxonomy.MatterLlcFormation,
            Scenarios =
            [
                Intake(reserve, ContactRoles.Member),
                new Scenario { Name = EventTaxonomy.BusinessFormationScenario, Steps = [reserve, draft, agreement] },
                new Scenario { Name = EventTaxonomy.BusinessFilingScenario, Steps = [filing] },
                close
            ]
        };
    }

    /// <summary>Breach of contract: demand first, suit only after refusal, then records and the adjudication.</summary>
    public static Workflow
        Breach_of_Contract()
        => CreateBreachOfContract();

    /// <summary>
    /// Puts a demand before any suit: a paid demand closes, a refused one leads to the complaint,
    /// then records production and the ruling. The complaint, production and ruling step types are
    /// the shared litigation steps that other civil builders also use, each given matter-specific
    /// names, parties and record kinds.
    /// </summary>
    static Workflow
        CreateBreachOfContract()
    {
        // The demand carries no optional staff or contacts.
        ContractDemandStep demand = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Demand)
        };
        // FileComplaintStep is the shared suit step; ComplaintName and Served give the complaint
        // name and the contact role served for this matter, here the counterparty.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.Complaint,
            Served = ContactRoles.Counterparty
        };
        // RecordsProductionStep carries the request and summary names, the party the records come
        // from, and the record kinds; ContractRecords is a static field declared later in the
        // class, which the type initializer has set before this method can run.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.RecordsRequest,
            SummaryName = EventTaxonomy.RecordsSummary,
            From = ContactRoles.Counterparty,
            Kinds = ContractRecords
        };
        // AdjudicationStep lists the paralegal as staff and opposing counsel as contact; Dispute
        // names what is contested and Opponent names the party across.
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.TermsAndPerformance,
            Opponent = ContactRoles.Counterparty
        };
        Scenario close = Closing();

        // A paid demand ends at closing without suit; only a refusal leads to filing.
        demand.OnPaid = close.Entry;
        demand.OnRefused = file;
        // A filed complaint moves to records production; produced and compelled both then reach
        // the ruling.
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;   // production refused, the motion to compel runs
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        // Settled, won and lost rulings all close the matter.
        ruling.OnLost = close.Entry;

        // Intake continues into the demand with the counterparty as adverse party.
        return new Workflow
        {
            Name = EventTaxonomy.MatterBreachOfContract,
            Scenarios =
            [
                Intake(demand, ContactRoles.Counterparty),
                new Scenario { Name = EventTaxonomy.ContractScenario, Steps = [demand, file, production, ruling] },
                close
            ]
        };
    }

    /// <summary>Business dissolution: negotiate a buyout once the co-member declares deadlock, then sue, produce, and litigate.</summary>
    public static Workflow
        Business_Dissolution()
        => CreateBusinessDissolution();

    /// <summary>
    /// Begins with the co-member's deadlock notice, which branches two ways: a buyout path through
    /// valuation and negotiation, or a refusal straight to suit. A refused negotiation also joins
    /// the suit path, which runs complaint, company records production and ruling before closing.
    /// </summary>
    static Workflow
        CreateBusinessDissolution()
    {
        // The deadlock notice and the valuation carry no optional staff or contacts.
        DeadlockNoticeStep deadlock = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DeadlockNotice)
        };
        ValuationStep valuation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Valuation)
        };
        // Negotiation lists the paralegal as optional staff.
        BuyoutNegotiationStep negotiation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.BuyoutNegotiation,
                [StaffRoles.Paralegal])
        };
        // The complaint is named with the dissolution complaint and served on the opposing member.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition),
            ComplaintName = EventTaxonomy.DissolutionComplaint,
            Served = ContactRoles.Opposing_Member
        };
        // Production draws CompanyRecords from the opposing member.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceCompanyRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.CompanyRecordsRequest,
            SummaryName = EventTaxonomy.CompanyRecordsSummary,
            From = ContactRoles.Opposing_Member,
            Kinds = CompanyRecords
        };
        // The ruling's dispute is winding up, against the opposing member.
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.WindingUp,
            Opponent = ContactRoles.Opposing_Member
        };
        Scenario close = Closing();

        // The buyout outcome leads to valuation; the refused outcome goes directly to the
        // complaint.
        deadlock.OnBuyout = valuation;
        deadlock.OnRefused = file;
        valuation.OnValued = negotiation;
        // An agreed buyout closes the matter without suit.
        negotiation.OnAgreed = close.Entry;
        negotiation.OnRefused = file;   // buyout insufficient, members litigate dissolution
        // From filing onward the path is the same as the contract builder's: production, then
        // ruling, then closing on any of the three rulings.
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // Both branches, buyout and suit, live in one body scenario of six steps.
        return new Workflow
        {
            Name = EventTaxonomy.MatterBusinessDissolution,
            Scenarios =
            [
                Intake(deadlock, ContactRoles.Opposing_Member),
                new Scenario { Name = EventTaxonomy.DissolutionScenario, Steps = [deadlock, valuation, negotiation, file, production, ruling] },
                close
            ]
        };
    }

    /// <summary>DUI: arraignment, the breath or blood results review, then each charge's backbone ending in acquittal or conviction.</summary>
    public static Workflow
        DUI()
        => CreateDui();

    /// <summary>Drug possession: arraignment, the analysis of the substance, then the backbone with drug evidence.</summary>
    public static Workflow
        Drug_Possession()
        => CreateDrugPossession();

    /// <summary>Domestic violence: arraignment with a protective order, the complainant's cooperation, then the backbone.</summary>
    public static Workflow
        Domestic_Violence()
        => CreateDomesticViolence();

    /// <summary>Shoplifting: arraignment, then diversion or the backbone.</summary>
    public static Workflow
        Shoplifting()
        => CreateShoplifting();

    /// <summary>Burglary: bond argued before arraignment, then the backbone.</summary>
    public static Workflow
        Burglary()
        => CreateBurglary();

    /// <summary>Assault: arraignment with a protective order, then the backbone.</summary>
    public static Workflow
        Assault()
        => CreateAssault();

    /// <summary>Homicide: bond, arraignment, the indictment, then the backbone with physical evidence.</summary>
    public static Workflow
        Homicide()
        => CreateHomicide();

    /// <summary>Fraud: arraignment, restitution, then the plea or the backbone with financial evidence.</summary>
    public static Workflow
        Fraud()
        => CreateFraud();

    /// <summary>Embezzlement: arraignment, restitution to the employer, then the plea or the backbone with financial evidence.</summary>
    public static Workflow
        Embezzlement()
        => CreateEmbezzlement();

    /// <summary>Tax evasion: the examination settles or is referred for prosecution, then the backbone.</summary>
    public static Workflow
        Tax_Evasion()
        => CreateTaxEvasion();

    /// <summary>The criminal charges differ only in what precedes discovery; everything after is one shape with a plea and trial difficulty, a charge, a witness, and evidence kinds, so they share one case builder.</summary>
    static Workflow CreateDui()
    {
        // OpenCase supplies the shared chain from arraignment to trial; 9 and 11 are the plea and
        // trial difficulties, and since the witness is the complaining witness, TrialContacts
        // gives the trial both that witness and the arresting officer.
        CriminalCase c = OpenCase(EventTaxonomy.MatterDui, 9, 11, ContactRoles.Complaining_Witness);
        // Null staff becomes an empty list in Step; the arresting officer is the only contact on
        // the breath results step.
        BreathTestStep results = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AnalyzeBreath,
                null,
                [ContactRoles.Arresting_Officer])
        };
        // This replaces OpenCase's link from arraignment to discovery, inserting the breath
        // results review between them.
        c.Arraignment.OnArraigned = results;
        // A reviewed result rejoins the shared chain at discovery.
        results.OnReviewed = c.Discovery;

        // The arraignment is both intake's continuation and the first front step; Case places
        // front steps ahead of the shared ones, so the Prosecution scenario runs arraignment,
        // results, discovery, suppression, plea, plea hearing and trial.
        return Case(EventTaxonomy.MatterDui, c.Arraignment, c, ContactRoles.Complaining_Witness, c.Arraignment, results);
    }

    /// <summary>
    /// Inserts a diversion step after the arraignment; finishing diversion closes the case,
    /// declining it returns to discovery, and an overdue diversion repeats.
    /// </summary>
    static Workflow CreateShoplifting()
    {
        // Plea difficulty 8 and trial difficulty 9 are the lowest pair passed to OpenCase in this
        // file.
        CriminalCase c = OpenCase(EventTaxonomy.MatterShoplifting, 8, 9, ContactRoles.Complaining_Witness);
        DiversionStep divert = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Divert)
        };
        // Replaces OpenCase's arraignment link so an arraigned shoplifting case goes to diversion
        // instead of discovery.
        c.Arraignment.OnArraigned = divert;
        // Completing diversion skips discovery, plea and trial and closes the case.
        divert.OnCompleted = c.Closing.Entry;
        // A declined diversion rejoins the shared chain at discovery.
        divert.OnDeclined = c.Discovery;
        divert.OnOverdue = divert;     // obligation not finished, hold again

        // Front steps are arraignment then diversion, followed by OpenCase's five steps.
        return Case(EventTaxonomy.MatterShoplifting, c.Arraignment, c, ContactRoles.Complaining_Witness, c.Arraignment, divert);
    }

    /// <summary>
    /// Puts a bond hearing ahead of the arraignment without changing OpenCase's arraignment links,
    /// so an arraigned burglary goes straight to discovery.
    /// </summary>
    static Workflow CreateBurglary()
    {
        // bond is argued before the arraignment
        CriminalCase c = OpenCase(EventTaxonomy.MatterBurglary, 13, 13, ContactRoles.Complaining_Witness);
        // Difficulty 10 is set directly on the bond step, in the same way as the plea and trial
        // difficulties are set on their steps.
        BondHearingStep bond = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.BondHearing),
            Difficulty = 10
        };
        // Released or detained, the case reaches the arraignment.
        bond.OnReleased = c.Arraignment;
        bond.OnDetained = c.Arraignment;   // either way it is argued in the open

        // Bond is the intake continuation, so a burglary case starts at bond rather than at the
        // arraignment; the Prosecution scenario runs bond, arraignment, then the shared steps.
        return Case(EventTaxonomy.MatterBurglary, bond, c, ContactRoles.Complaining_Witness, bond, c.Arraignment);
    }

    /// <summary>
    /// Inserts a protective order step between the arraignment and discovery; both order outcomes
    /// continue to discovery.
    /// </summary>
    static Workflow CreateAssault()
    {
        // Plea difficulty 11 and trial difficulty 12, with the complaining witness at trial.
        CriminalCase c = OpenCase(EventTaxonomy.MatterAssault, 11, 12, ContactRoles.Complaining_Witness);
        // This order names no contacts, unlike the domestic violence order, which names the
        // complaining witness.
        ProtectiveOrderStep order = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProtectiveOrder)
        };
        // Replaces OpenCase's arraignment link with the protective order step.
        c.Arraignment.OnArraigned = order;
        order.OnEntered = c.Discovery;
        // Both order outcomes reach discovery, so the order never ends the case.
        order.OnDenied = c.Discovery;

        // Front steps are arraignment then the order.
        return Case(EventTaxonomy.MatterAssault, c.Arraignment, c, ContactRoles.Complaining_Witness, c.Arraignment, order);
    }

    /// <summary>
    /// Adds two steps: a bond hearing before the arraignment and an indictment after it. An
    /// indictment continues to discovery, while a no bill closes the case before plea or trial.
    /// </summary>
    static Workflow CreateHomicide()
    {
        // HomicideEvidence is passed to OpenCase and stored as the discovery step's EvidenceKinds;
        // charges that pass no list leave that property null.
        CriminalCase c = OpenCase(EventTaxonomy.MatterHomicide, 16, 15, ContactRoles.Complaining_Witness, HomicideEvidence);
        // Difficulty 18 on bond is the highest difficulty set anywhere in this file.
        BondHearingStep bond = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.BondHearing),
            Difficulty = 18
        };
        // The indictment carries no optional staff or contacts.
        IndictmentStep indictment = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Indictment)
        };
        bond.OnReleased = c.Arraignment;
        bond.OnDetained = c.Arraignment;
        // Replaces OpenCase's arraignment link so an arraigned homicide goes to the indictment.
        c.Arraignment.OnArraigned = indictment;
        indictment.OnIndicted = c.Discovery;
        // A no bill closes the case without plea or trial.
        indictment.OnNoBilled = c.Closing.Entry;

        // Three front steps, bond, arraignment and indictment, come before the shared five.
        return Case(EventTaxonomy.MatterHomicide, bond, c, ContactRoles.Complaining_Witness, bond, c.Arraignment, indictment);
    }

    /// <summary>
    /// Inserts a restitution step after the arraignment; full repayment jumps ahead to plea
    /// negotiation, skipping discovery and suppression, while unpaid restitution follows the normal
    /// path through discovery.
    /// </summary>
    static Workflow CreateFraud()
    {
        // FinancialEvidence becomes the discovery step's evidence kinds; plea and trial difficulty
        // are both 12.
        CriminalCase c = OpenCase(EventTaxonomy.MatterFraud, 12, 12, ContactRoles.Complaining_Witness, FinancialEvidence);
        // Restitution lists the paralegal as optional staff.
        RestitutionStep payments = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ComputeRestitution,
                [StaffRoles.Paralegal])
        };
        // Replaces OpenCase's arraignment link with the restitution step.
        c.Arraignment.OnArraigned = payments;
        payments.OnPaid = c.Plea;     // fully repaid, the plea opens it
        // Unpaid restitution falls back to discovery.
        payments.OnUnpaid = c.Discovery;

        // Front steps are arraignment then restitution.
        return Case(EventTaxonomy.MatterFraud, c.Arraignment, c, ContactRoles.Complaining_Witness, c.Arraignment, payments);
    }

    /// <summary>
    /// Same shape as fraud, but with the employer as the case witness, so intake's conflict check
    /// and the trial contacts use the employer instead of the complaining witness.
    /// </summary>
    static Workflow CreateEmbezzlement()
    {
        // TrialContacts gives [Employer, Arresting_Officer] here, because the witness is not the
        // arresting officer.
        CriminalCase c = OpenCase(EventTaxonomy.MatterEmbezzlement, 12, 12, ContactRoles.Employer, FinancialEvidence);
        RestitutionStep payments = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ComputeRestitution,
                [StaffRoles.Paralegal])
        };
        // As in fraud, restitution sits between arraignment and the shared chain.
        c.Arraignment.OnArraigned = payments;
        payments.OnPaid = c.Plea;     // fully repaid, the plea opens it
        payments.OnUnpaid = c.Discovery;

        return Case(EventTaxonomy.MatterEmbezzlement, c.Arraignment, c, ContactRoles.Employer, c.Arraignment, payments);
    }

    /// <summary>
    /// Puts a tax examination ahead of the arraignment; a settled examination closes before any
    /// arraignment, and a referral starts the criminal chain at the arraignment.
    /// </summary>
    static Workflow CreateTaxEvasion()
    {
        // The revenue agent is the witness, used for the intake conflict check and the trial
        // contacts; plea and trial difficulties are 14 and 13.
        CriminalCase c = OpenCase(EventTaxonomy.MatterTaxEvasion, 14, 13, ContactRoles.Revenue_Agent, FinancialEvidence);
        // The examination lists the attorney as optional staff.
        TaxExaminationStep examine = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AnswerOfficeAction,
                [StaffRoles.Attorney])
        };
        // Settled ends the matter at closing, skipping the entire criminal chain.
        examine.OnSettled = c.Closing.Entry;
        examine.OnReferred = c.Arraignment;

        // The examination is both the intake continuation and the first front step, followed by
        // the arraignment.
        return Case(EventTaxonomy.MatterTaxEvasion, examine, c, ContactRoles.Revenue_Agent, examine, c.Arraignment);
    }

    /// <summary>
    /// Inserts a substance analysis after the arraignment; a confirmed analysis continues to
    /// discovery and a negative one closes the case.
    /// </summary>
    static Workflow CreateDrugPossession()
    {
        // Here the arresting officer is the witness, so TrialContacts returns only
        // [Arresting_Officer] instead of listing the officer twice; DrugEvidence becomes the
        // discovery evidence kinds.
        CriminalCase c = OpenCase(EventTaxonomy.MatterDrugPossession, 10, 12, ContactRoles.Arresting_Officer, DrugEvidence);
        // The lab technician is the analysis step's only contact.
        DrugAnalysisStep analysis = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DrugAnalysis,
                null,
                [ContactRoles.Lab_Technician])
        };
        // Replaces OpenCase's arraignment link with the analysis step.
        c.Arraignment.OnArraigned = analysis;
        analysis.OnConfirmed = c.Discovery;
        // A negative analysis closes the case before discovery.
        analysis.OnNegative = c.Closing.Entry;

        // Front steps are arraignment then analysis.
        return Case(EventTaxonomy.MatterDrugPossession, c.Arraignment, c, ContactRoles.Arresting_Officer, c.Arraignment, analysis);
    }

    /// <summary>
    /// Inserts two steps after the arraignment: a protective order, then a gauge of the
    /// complainant's cooperation. Either order outcome leads to cooperation; a willing complainant
    /// continues to discovery and an unwilling one closes the case.
    /// </summary>
    static Workflow CreateDomesticViolence()
    {
        // Plea difficulty 12 and trial difficulty 13, with the complaining witness at trial.
        CriminalCase c = OpenCase(EventTaxonomy.MatterDomesticViolence, 12, 13, ContactRoles.Complaining_Witness);
        // Null staff becomes an empty list; the complaining witness is the order's contact.
        ProtectiveOrderStep order = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProtectiveOrder,
                null,
                [ContactRoles.Complaining_Witness])
        };
        VictimCooperationStep cooperation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.GaugeCooperation)
        };
        // Replaces OpenCase's arraignment link with the protective order.
        c.Arraignment.OnArraigned = order;
        order.OnEntered = cooperation;
        // Entered or denied, the order leads to the cooperation step.
        order.OnDenied = cooperation;
        cooperation.OnWilling = c.Discovery;
        // An unwilling complainant closes the case before discovery.
        cooperation.OnUnwilling = c.Closing.Entry;

        // Three front steps, arraignment, order and cooperation, come before the shared five.
        return Case(EventTaxonomy.MatterDomesticViolence, c.Arraignment, c, ContactRoles.Complaining_Witness, c.Arraignment, order, cooperation);
    }

    /// <summary>
    /// Builds the shared criminal chain and returns handles to it. The arraignment, plea and trial
    /// take the charge as Charge; pleaDifficulty and trialDifficulty go to the plea and trial
    /// steps; the witness decides the trial contacts; and the evidence list, null by default,
    /// becomes the discovery step's EvidenceKinds. The chain also gets its own closing scenario.
    /// Callers may reassign arraignment.OnArraigned afterwards to insert a charge-specific step
    /// before discovery.
    /// </summary>
    static CriminalCase OpenCase(string charge, int pleaDifficulty, int trialDifficulty, PersonRole witness, IReadOnlyList<string>? evidence = null)
    {
        // The arraignment is returned in the CriminalCase but left out of Steps, so Case must list
        // it among the front steps; every caller in this file does.
        ArraignmentStep arraignment = new() { WorkflowStep = Step(EventTaxonomy.Arraign), Charge = charge };
        DiscoveryReviewStep discovery = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewDiscovery,
                [StaffRoles.Paralegal]),
            EvidenceKinds = evidence
        };
        // Suppression lists the paralegal as staff and the arresting officer as contact.
        SuppressionMotionStep suppression = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SuppressEvidence,
                [StaffRoles.Paralegal],
                [ContactRoles.Arresting_Officer])
        };
        // The plea hearing carries no difficulty or charge; only the plea negotiation and the
        // trial do.
        PleaNegotiationStep plea = new() { WorkflowStep = Step(EventTaxonomy.NegotiatePlea), Difficulty = pleaDifficulty, Charge = charge };
        PleaHearingStep pleaHearing = new() { WorkflowStep = Step(EventTaxonomy.PleaHearing) };
        // The trial contacts come from TrialContacts, so the witness order and the presence of the
        // officer depend on which witness was passed.
        CriminalTrialStep trial = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.TryCase,
                [StaffRoles.Paralegal],
                TrialContacts(witness)),
            Difficulty = trialDifficulty,
            Charge = charge
        };
        // Each OpenCase call creates its own closing scenario, which Case later puts last in the
        // workflow.
        Scenario close = Closing();

        // This is the default link that the DUI, shoplifting, assault, homicide, fraud,
        // embezzlement, drug possession and domestic violence builders replace; burglary and tax
        // evasion keep it.
        arraignment.OnArraigned = discovery;
        arraignment.OnFailedToAppear = arraignment;   // holds the date
        // Discovery branches: an issue found leads to suppression, no issue goes directly to plea
        // negotiation.
        discovery.OnIssueFound = suppression;
        discovery.OnNoIssue = plea;
        // A granted suppression motion ends the case at closing, skipping plea and trial.
        suppression.OnGranted = close.Entry;
        // A denied suppression rejoins the path at plea negotiation.
        suppression.OnDenied = plea;
        plea.OnPleaAgreement = pleaHearing;
        // No agreement sends the case to trial; an agreement goes to the plea hearing.
        plea.OnNoAgreement = trial;
        pleaHearing.OnAccepted = close.Entry;
        pleaHearing.OnRejected = trial;   // the court refuses the plea, the case goes to trial
        trial.OnAcquitted = close.Entry;
        // Both verdicts close the case.
        trial.OnConvicted = close.Entry;

        // Plea is exposed so fraud and embezzlement can route paid restitution straight to it,
        // Discovery so inserted steps can rejoin the chain, and Closing so builders can end early
        // at its Entry.
        return new CriminalCase
        {
            Arraignment = arraignment,
            Discovery = discovery,
            Plea = plea,
            Closing = close,
            Steps = [discovery, suppression, plea, pleaHearing, trial]
        };
    }

    /// <summary>
    /// Assembles the three-scenario criminal workflow: intake continuing into begins with the
    /// witness as adverse party, a Prosecution scenario whose steps are front followed by
    /// file.Steps, and the case's own closing scenario. For example, front of bond and arraignment
    /// with OpenCase's five steps yields seven steps in that order. Every caller passes the same
    /// constant for name as it passed to OpenCase as the charge.
    /// </summary>
    static Workflow Case(string name, ScenarioStep begins, CriminalCase file, PersonRole witness, params ScenarioStep[] front)
    {
        Scenario client = Intake(begins, witness);
        // The spreads keep order: all front steps first, then discovery, suppression, plea, plea
        // hearing and trial.
        Scenario proceeding = new() { Name = EventTaxonomy.Prosecution, Steps = [.. front, .. file.Steps] };
        Workflow workflow = new() { Name = name, Scenarios = [client, proceeding, file.Closing] };
        return workflow;
    }

    /// <summary>
    /// When the witness equals the arresting officer the trial lists only the officer; otherwise
    /// the witness comes first and the officer second.
    /// </summary>
    static PersonRole[] TrialContacts(PersonRole witness) => witness == ContactRoles.Arresting_Officer
        ? [ContactRoles.Arresting_Officer]
        : [witness, ContactRoles.Arresting_Officer];

    /// <summary>
    /// Handles returned from OpenCase; each member is required and init-only, so all five must be
    /// set in the object initializer and cannot change afterwards.
    /// </summary>
    sealed class CriminalCase
    {
        public required ArraignmentStep Arraignment { get; init; }
        public required DiscoveryReviewStep Discovery { get; init; }
        public required PleaNegotiationStep Plea { get; init; }
        public required Scenario Closing { get; init; }
        /// <summary>
        /// Steps holds the five steps after the arraignment, in order; the arraignment is kept out
        /// so callers can place it among their front steps.
        /// </summary>
        public required IReadOnlyList<ScenarioStep> Steps { get; init; }
    }

    /// <summary>Misdemeanor defense: arraignment, the file reviewed and suppression argued, then plea or trial.</summary>
    public static Workflow
        Misdemeanor_Defense()
        => CreateMisdemeanorDefense();

    /// <summary>
    /// Lays out the same arraignment-to-trial chain as OpenCase by hand, but with no charge, no
    /// difficulties and no evidence kinds set. The chain is split across three scenarios,
    /// proceeding, settlement and trial, instead of a single Prosecution scenario, and the closing
    /// scenario is built here rather than by OpenCase.
    /// </summary>
    static Workflow
        CreateMisdemeanorDefense()
    {
        // One array instance is passed as the staff list of discovery, suppression and trial.
        PersonRole[] review = [StaffRoles.Paralegal];
        ArraignmentStep arraignment = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Arraign)
        };
        DiscoveryReviewStep discovery = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewDiscovery,
                review)
        };
        SuppressionMotionStep suppression = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SuppressEvidence,
                review,
                [ContactRoles.Arresting_Officer])
        };
        // The plea negotiation has no Difficulty or Charge set, unlike the ones built by OpenCase.
        PleaNegotiationStep plea = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.NegotiatePlea)
        };
        PleaHearingStep pleaHearing = new() { WorkflowStep = Step(EventTaxonomy.PleaHearing) };
        // The trial names the complaining witness and the arresting officer, the same pair
        // TrialContacts would give for that witness.
        CriminalTrialStep trial = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.TryCase,
                review,
                [ContactRoles.Complaining_Witness, ContactRoles.Arresting_Officer])
        };
        Scenario close = Closing();

        // The links repeat those in OpenCase one for one, with no step inserted after the
        // arraignment.
        arraignment.OnArraigned = discovery;
        arraignment.OnFailedToAppear = arraignment;   // holds the date
        discovery.OnIssueFound = suppression;
        discovery.OnNoIssue = plea;
        suppression.OnGranted = close.Entry;
        suppression.OnDenied = plea;
        plea.OnPleaAgreement = pleaHearing;
        plea.OnNoAgreement = trial;
        pleaHearing.OnAccepted = close.Entry;
        pleaHearing.OnRejected = trial;   // the court refuses the plea, the case goes to trial
        trial.OnAcquitted = close.Entry;
        trial.OnConvicted = close.Entry;

        // The arraignment is both intake's continuation and the first step of the proceeding
        // scenario; intake checks conflicts against the complaining witness.
        return new Workflow
        {
            Name = EventTaxonomy.MatterMisdemeanorDefense,
            Scenarios =
            [
                Intake(arraignment, ContactRoles.Complaining_Witness),
                new Scenario { Name = EventTaxonomy.ProceedingScenario, Steps = [arraignment, discovery, suppression] },
                new Scenario { Name = EventTaxonomy.SettlementScenario, Steps = [plea, pleaHearing] },
                new Scenario { Name = EventTaxonomy.TrialScenario, Steps = [trial] },
                close
            ]
        };
    }

    /// <summary>Expungement: review the record's eligibility, then petition and hearing; ineligible ends the matter there.</summary>
    public static Workflow
        Expungement()
        => CreateExpungement();

    /// <summary>Probation violation: a violation report, then the hearing on whether to revoke.</summary>
    public static Workflow
        Probation_Violation()
        => CreateProbationViolation();

    /// <summary>
    /// Three steps: an eligibility review, a petition and a hearing. Ineligibility ends the matter
    /// before anything is filed, and both hearing outcomes close it.
    /// </summary>
    static Workflow
        CreateExpungement()
    {
        // The review lists the attorney as optional staff; the petition lists the paralegal.
        EligibilityReviewStep review = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewEligibility,
                [StaffRoles.Attorney])
        };
        ExpungementPetitionStep petition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition,
                [StaffRoles.Paralegal])
        };
        ExpungementHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing)
        };
        Scenario close = Closing();

        review.OnEligible = petition;
        review.OnIneligible = close.Entry;   // the record does not qualify, nothing to file
        // A filed petition moves to the hearing.
        petition.OnFiled = hearing;
        hearing.OnGranted = close.Entry;
        // Granted and denied both close the matter.
        hearing.OnDenied = close.Entry;

        // The prosecutor is the adverse party for the intake conflict check.
        return new Workflow
        {
            Name = EventTaxonomy.MatterExpungement,
            Scenarios =
            [
                Intake(review, ContactRoles.Prosecutor),
                new Scenario { Name = EventTaxonomy.ExpungementScenario, Steps = [review, petition, hearing] },
                close
            ]
        };
    }

    /// <summary>
    /// Two steps, a violation report and a revocation hearing; both hearing outcomes close the
    /// matter.
    /// </summary>
    static Workflow
        CreateProbationViolation()
    {
        // The report and the hearing carry no optional staff or contacts.
        ViolationReportStep report = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileViolationReport)
        };
        RevocationHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RevocationHearing)
        };
        Scenario close = Closing();

        // A filed report is the report step's only outcome set here and leads to the hearing.
        report.OnFiled = hearing;
        hearing.OnContinued = close.Entry;   // probation continues
        hearing.OnRevoked = close.Entry;     // revoked; the matter closes there

        // Intake continues into the report with the probation officer as adverse party.
        return new Workflow
        {
            Name = EventTaxonomy.MatterProbationViolation,
            Scenarios =
            [
                Intake(report, ContactRoles.Probation_Officer),
                new Scenario { Name = EventTaxonomy.ProbationScenario, Steps = [report, hearing] },
                close
            ]
        };
    }

    /// <summary>
    /// Every step in this file gets its WorkflowStep from this helper. A null staff or contact list
    /// becomes an empty collection, so callers can pass null or omit an argument and the optional
    /// role lists are still set to a non-null value.
    /// </summary>
    static WorkflowStep
        Step(string name, IReadOnlyList<PersonRole>? staff = null, IReadOnlyList<PersonRole>? contacts = null) => new()
    {
        Name = name,
        OptionalStaffRoles = staff ?? [],
        OptionalContactRoles = contacts ?? []
    };

    /// <summary>Intake: the first call, a conflict check when there is an adverse party, the consultation, then engagement; the case continues into <paramref name="then" /> once the client is engaged.</summary>
    static Scenario Intake(ScenarioStep then, PersonRole? against = null)
    {
        // The inquiry call is the first step of every intake scenario.
        InquiryCallStep inquiry = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FirstCall)
        };
        // The consultation lists the paralegal as optional staff, engagement the attorney.
        ConsultationStep consultation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Consultation,
                [StaffRoles.Paralegal])
        };
        EngagementStep engagement = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Engagement,
                [StaffRoles.Attorney])
        };

        // A retained client moves from consultation to engagement.
        consultation.OnRetained = engagement;
        // Engagement is where intake hands off: engaged continues into the matter's first body
        // step, unsigned repeats engagement.
        engagement.OnEngaged = then;
        engagement.OnUnsigned = engagement;   // declined to engage, follow up again

        // With no adverse party the inquiry books straight into the consultation and the scenario
        // has three steps; with one, a conflict check sits between them and the scenario has four.
        if (against == null)
        {
            inquiry.OnConsultationBooked = consultation;
            return new Scenario { Name = EventTaxonomy.IntakeScenario, Steps = [inquiry, consultation, engagement] };
        }
        // Against records the role the conflict check is run against.
        ConflictCheckStep conflict = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ConflictCheck),
            Against = against
        };
        // With an adverse party, the booked consultation goes to the conflict check first.
        inquiry.OnConsultationBooked = conflict;
        // Only OnCleared is set on the conflict check here, leading on to the consultation.
        conflict.OnCleared = consultation;
        return new Scenario { Name = EventTaxonomy.IntakeScenario, Steps = [inquiry, conflict, consultation, engagement] };
    }

    /// <summary>Closing: the closing letter, then the account settled until nothing is outstanding.</summary>
    static Scenario Closing()
    {
        // The letter and the account step carry no optional staff or contacts.
        ClosingLetterStep letter = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ClosingLetter)
        };
        SettleAccountStep account = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SettleAccount)
        };

        // Sent and revised letters both lead to the account step.
        letter.OnSent = account;
        letter.OnRevised = account;
        account.OnOutstanding = account;   // a balance remains, follow up again

        // Each call returns new letter and account steps, so every workflow has its own closing
        // scenario, including those built through OpenCase.
        return new Scenario { Name = EventTaxonomy.ClosingScenario, Steps = [letter, account] };
    }

    /// <summary>Withdrawal: the firm withdraws from the matter, then the account is settled.</summary>
    public static Scenario
        Withdrawal()
        => CreateWithdrawal();

    /// <summary>
    /// Builds a two-step scenario, a withdrawal followed by settling the account, that no workflow
    /// in this file includes; it is named with EventTaxonomy.Withdraw, the same constant used as
    /// the withdrawal step's name.
    /// </summary>
    static Scenario
        CreateWithdrawal()
    {
        WithdrawalStep withdrawal = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Withdraw)
        };
        // The account step is named SettleWithdrawnAccount, distinct from Closing's SettleAccount,
        // though its outcome loop is the same.
        SettleAccountStep account = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SettleWithdrawnAccount)
        };

        // The withdrawal's only outcome set here leads to the account.
        withdrawal.OnWithdrawn = account;
        // An outstanding balance repeats the account step; no other account outcome is set, so the
        // scenario has no link out of it.
        account.OnOutstanding = account;

        return new Scenario { Name = EventTaxonomy.Withdraw, Steps = [withdrawal, account] };
    }

    /// <summary>The record kinds produced in a wrongful termination suit.</summary>
    static readonly string[] PersonnelRecords =
    [
        EventTaxonomy.PersonnelFile, EventTaxonomy.PerformanceReviews, EventTaxonomy.PayStubs, EventTaxonomy.TimeRecords,
        EventTaxonomy.TerminationLetter, EventTaxonomy.Correspondence, EventTaxonomy.InternalComplaint, EventTaxonomy.Handbook
    ];

    /// <summary>The record kinds produced in a discrimination suit.</summary>
    static readonly string[] DiscriminationRecords =
    [
        EventTaxonomy.PersonnelFile, EventTaxonomy.FileSuit, EventTaxonomy.PayStubs, EventTaxonomy.Comparators,
        EventTaxonomy.Correspondence, EventTaxonomy.RightToSue, EventTaxonomy.Policies, EventTaxonomy.PerformanceReviews
    ];

    /// <summary>The record kinds produced in a wage and hour suit.</summary>
    static readonly string[] PayrollRecords =
    [
        EventTaxonomy.PayStubs, EventTaxonomy.Handbook, EventTaxonomy.TimeRecords, EventTaxonomy.Payroll,
        EventTaxonomy.Classification, EventTaxonomy.JobDescription, EventTaxonomy.Correspondence, EventTaxonomy.WorkSchedules
    ];

    /// <summary>The record kinds produced in an injured person's suit.</summary>
    static readonly string[] InjuryRecords =
    [
        EventTaxonomy.MedicalBills, EventTaxonomy.MedicalRecords, EventTaxonomy.PriorRecords, EventTaxonomy.IncidentReport,
        EventTaxonomy.Statements, EventTaxonomy.ScenePhotos, EventTaxonomy.WitnessStatements, EventTaxonomy.InsuranceRecords
    ];

    /// <summary>The record kinds produced against a physician.</summary>
    static readonly string[] MalpracticeRecords =
    [
        EventTaxonomy.CareFile, EventTaxonomy.Chart, EventTaxonomy.NursingNotes, EventTaxonomy.PriorRecords,
        EventTaxonomy.Orders, EventTaxonomy.ConsentForm, EventTaxonomy.Imaging, EventTaxonomy.InsuranceRecords
    ];

    /// <summary>The record kinds produced in a copyright suit.</summary>
    static readonly string[] InfringementRecords =
    [
        EventTaxonomy.OriginalWork, EventTaxonomy.CreationDates, EventTaxonomy.Registration, EventTaxonomy.InfringingCopies,
        EventTaxonomy.Correspondence, EventTaxonomy.Invoices, EventTaxonomy.SalesRecords, EventTaxonomy.RoyaltyRecords
    ];

    /// <summary>The record kinds produced in a breach of contract suit.</summary>
    static readonly string[] ContractRecords =
    [
        EventTaxonomy.Contract, EventTaxonomy.Invoices, EventTaxonomy.Correspondence, EventTaxonomy.PurchaseOrders,
        EventTaxonomy.Payments, EventTaxonomy.Amendments, EventTaxonomy.DeliveryRecords, EventTaxonomy.BreachNotices
    ];

    /// <summary>The record kinds produced in a business dissolution suit.</summary>
    static readonly string[] CompanyRecords =
    [
        EventTaxonomy.CompanyAgreement, EventTaxonomy.MembershipLedger, EventTaxonomy.CapitalAccounts, EventTaxonomy.Statements,
        EventTaxonomy.FinancialStatements, EventTaxonomy.Minutes, EventTaxonomy.Correspondence, EventTaxonomy.TaxReturns
    ];

    /// <summary>The evidence kinds a fraud or embezzlement case turns on.</summary>
    static readonly string[] FinancialEvidence =
    [
        EventTaxonomy.FinancialStatements, EventTaxonomy.Statements, EventTaxonomy.Invoices, EventTaxonomy.Correspondence,
        EventTaxonomy.Ledgers, EventTaxonomy.Contract, EventTaxonomy.WireTransfers, EventTaxonomy.Receipts
    ];

    /// <summary>The physical evidence kinds a homicide case is built on.</summary>
    static readonly string[] HomicideEvidence =
    [
        EventTaxonomy.PoliceReport, EventTaxonomy.Weapon, EventTaxonomy.Photographs, EventTaxonomy.Autopsy,
        EventTaxonomy.Toxicology, EventTaxonomy.FluidSamples, EventTaxonomy.WitnessStatements, EventTaxonomy.ChainOfCustody
    ];

    /// <summary>The evidence kinds a drug case turns on.</summary>
    static readonly string[] DrugEvidence =
    [
        EventTaxonomy.PoliceReport, EventTaxonomy.SeizureInventory, EventTaxonomy.BodyCamera, EventTaxonomy.FieldTest,
        EventTaxonomy.LabReport, EventTaxonomy.Packaging, EventTaxonomy.Photographs, EventTaxonomy.ChainOfCustody
    ];

    /// <summary>The record kinds produced in a shareholder dispute.</summary>
    static readonly string[] CorporateRecords =
    [
        EventTaxonomy.Bylaws, EventTaxonomy.ShareLedger, EventTaxonomy.ShareholderAgreement, EventTaxonomy.FinancialStatements,
        EventTaxonomy.Statements, EventTaxonomy.Minutes, EventTaxonomy.Ledgers, EventTaxonomy.Correspondence
    ];

    /// <summary>Wrongful termination: a demand, suit after refusal, the personnel records, then the adjudication.</summary>
    public static Workflow
        Wrongful_Termination()
        => CreateWrongfulTermination();

    /// <summary>Sexual discrimination: the agency charge and its investigation, suit on a cause finding, records, then the adjudication.</summary>
    public static Workflow
        Sexual_Discrimination()
        => CreateSexualDiscrimination();

    /// <summary>Wage and hour: the wage records collected, a demand, suit after refusal, payroll records, then the adjudication.</summary>
    public static Workflow
        Wage_and_Hour()
        => CreateWageAndHour();

    /// <summary>Unemployment appeal: the denial reviewed, the referee hearing, then the board appeal.</summary>
    public static Workflow
        Unemployment_Appeal()
        => CreateUnemploymentAppeal();

    /// <summary>
    /// Same litigation shape as the contract builder: a demand, suit after refusal, production of
    /// PersonnelRecords from the employer, then the ruling. A settled demand closes without suit.
    /// </summary>
    static Workflow
        CreateWrongfulTermination()
    {
        // The demand lists the paralegal as optional staff.
        TerminationDemandStep demand = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Demand,
                [StaffRoles.Paralegal])
        };
        // The complaint is named with the termination complaint and served on the employer.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.TerminationComplaint,
            Served = ContactRoles.Employer
        };
        // Production draws PersonnelRecords from the employer.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProducePersonnelRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.PersonnelRecordsRequest,
            SummaryName = EventTaxonomy.PersonnelRecordsSummary,
            From = ContactRoles.Employer,
            Kinds = PersonnelRecords
        };
        // The ruling's dispute is the termination, against the employer.
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.Termination,
            Opponent = ContactRoles.Employer
        };
        Scenario close = Closing();

        // A settled demand closes without suit; a refused one leads to the complaint.
        demand.OnSettled = close.Entry;
        demand.OnRefused = file;
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;
        // Settled, won and lost rulings all close the matter.
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // Intake continues into the demand with the employer as adverse party.
        return new Workflow
        {
            Name = EventTaxonomy.MatterWrongfulTermination,
            Scenarios =
            [
                Intake(demand, ContactRoles.Employer),
                new Scenario { Name = EventTaxonomy.TerminationScenario, Steps = [demand, file, production, ruling] },
                close
            ]
        };
    }

    /// <summary>
    /// Starts with an agency charge and its investigation instead of a demand. A cause finding
    /// leads to suit, records production and ruling; a no-cause finding closes the matter before
    /// suit.
    /// </summary>
    static Workflow
        CreateSexualDiscrimination()
    {
        // The charge lists the attorney as optional staff; the investigation carries no roles.
        DiscriminationChargeStep charge = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileCharge,
                [StaffRoles.Attorney])
        };
        AgencyInvestigationStep investigation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AgencyInvestigation)
        };
        // The complaint is named with the discrimination complaint and served on the employer.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.DiscriminationComplaint,
            Served = ContactRoles.Employer
        };
        // Production draws DiscriminationRecords from the employer.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceDiscriminationRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.DiscriminationRecordsRequest,
            SummaryName = EventTaxonomy.DiscriminationRecordsSummary,
            From = ContactRoles.Employer,
            Kinds = DiscriminationRecords
        };
        // The ruling's dispute is discrimination, against the employer.
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.Discrimination,
            Opponent = ContactRoles.Employer
        };
        Scenario close = Closing();

        // A filed charge is the only charge outcome set here and leads to the investigation.
        charge.OnFiled = investigation;
        investigation.OnCause = file;
        investigation.OnNoCause = close.Entry;   // no cause found, the matter ends with the agency
        // From filing onward the path is the shared litigation path: production, then ruling, then
        // closing.
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // The body scenario holds all five steps, from the charge through the ruling.
        return new Workflow
        {
            Name = EventTaxonomy.MatterSexualDiscrimination,
            Scenarios =
            [
                Intake(charge, ContactRoles.Employer),
                new Scenario { Name = EventTaxonomy.DiscriminationScenario, Steps = [charge, investigation, file, production, ruling] },
                close
            ]
        };
    }

    /// <summary>
    /// Adds a wage records collection step ahead of the demand; the rest is the shared litigation
    /// path with PayrollRecords. A paid demand closes without suit.
    /// </summary>
    static Workflow
        CreateWageAndHour()
    {
        // Collecting wage records lists the paralegal as optional staff.
        WageRecordsStep records = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CollectWageRecords,
                [StaffRoles.Paralegal])
        };
        WageDemandStep demand = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Demand)
        };
        // The complaint is named with the wage complaint and served on the employer.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.WageComplaint,
            Served = ContactRoles.Employer
        };
        // Production draws PayrollRecords from the employer.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProducePayrollRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.PayrollRecordsRequest,
            SummaryName = EventTaxonomy.PayrollRecordsSummary,
            From = ContactRoles.Employer,
            Kinds = PayrollRecords
        };
        // The ruling's dispute is unpaid wages, against the employer.
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.UnpaidWages,
            Opponent = ContactRoles.Employer
        };
        Scenario close = Closing();

        // Collected records move to the demand; overdue repeats the collection.
        records.OnCollected = demand;
        records.OnOverdue = records;
        // A paid demand closes; a refused demand leads to the complaint.
        demand.OnPaid = close.Entry;
        demand.OnRefused = file;
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // Intake continues into the records collection, before the demand.
        return new Workflow
        {
            Name = EventTaxonomy.MatterWageAndHour,
            Scenarios =
            [
                Intake(records, ContactRoles.Employer),
                new Scenario { Name = EventTaxonomy.WageScenario, Steps = [records, demand, file, production, ruling] },
                close
            ]
        };
    }

    /// <summary>
    /// Three steps, a review of the denial, a referee hearing and a board appeal. An award at
    /// either hearing or appeal closes the matter; a denial at the referee hearing moves to the
    /// board appeal.
    /// </summary>
    static Workflow
        CreateUnemploymentAppeal()
    {
        // The denial review lists the paralegal as optional staff.
        DenialReviewStep review = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewDenial,
                [StaffRoles.Paralegal])
        };
        RefereeHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RefereeHearing)
        };
        BoardAppealStep appeal = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.BoardAppeal)
        };
        Scenario close = Closing();

        // The review has only an appealed outcome here, leading to the referee hearing.
        review.OnAppealed = hearing;
        hearing.OnAwarded = close.Entry;
        // A denied referee hearing leads to the board appeal; either board outcome closes.
        hearing.OnDenied = appeal;
        appeal.OnAwarded = close.Entry;
        appeal.OnDenied = close.Entry;

        // Intake continues into the review with the employer as adverse party.
        return new Workflow
        {
            Name = EventTaxonomy.MatterUnemploymentAppeal,
            Scenarios =
            [
                Intake(review, ContactRoles.Employer),
                new Scenario { Name = EventTaxonomy.UnemploymentScenario, Steps = [review, hearing, appeal] },
                close
            ]
        };
    }

    /// <summary>Last will and testament: the questionnaire, the draft will, then the signing ceremony.</summary>
    public static Workflow
        Last_Will_And_Testament()
        => CreateEstatePlan(EventTaxonomy.MatterLastWill, false);

    /// <summary>Revocable living trust: the questionnaire, the draft trust, the signing ceremony, then funding the trust.</summary>
    public static Workflow
        Revocable_Living_Trust()
        => CreateEstatePlan(EventTaxonomy.MatterLivingTrust, true);

    /// <summary>
    /// Serves both will and trust plans: trust chooses the signer contact, the drafting step type,
    /// and whether a funding step follows signing. With false the path is questionnaire, will,
    /// signing and closing; with true it is questionnaire, trust draft, signing, funding and
    /// closing. Intake has no adverse party, so there is no conflict check.
    /// </summary>
    static Workflow
        CreateEstatePlan(string name, bool trust)
    {
        // The questionnaire lists the attorney as optional staff.
        EstateQuestionnaireStep questionnaire = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Questionnaire,
                [StaffRoles.Attorney])
        };
        // The signer is the successor trustee for a trust and the executor for a will.
        PersonRole signer = trust ? ContactRoles.Successor_Trustee : ContactRoles.Executor;
        SigningCeremonyStep signing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SigningCeremony,
                null,
                [signer])
        };
        Scenario close = Closing();

        // The links shared by both branches are set before the branch: an overdue questionnaire
        // repeats, and a defective signing repeats.
        questionnaire.OnOverdue = questionnaire;
        signing.OnDefective = signing;   // a defective execution is signed again
        // Null against means intake has three steps and no conflict check.
        Scenario intake = Intake(questionnaire, null);

        // The will branch returns here, so the trust steps below are created only when trust is
        // true.
        if (!trust)
        {
            DraftWillStep will = new()
            {
                WorkflowStep = Step(
                    EventTaxonomy.DraftWill)
            };
            // In this branch the completed questionnaire leads to the will draft.
            questionnaire.OnCompleted = will;
            // Approved or revised, the will moves to signing.
            will.OnApproved = signing;
            will.OnRevised = signing;
            // An executed signing closes the matter for a will; in the trust branch it goes to
            // funding instead.
            signing.OnExecuted = close.Entry;

            // The will workflow has two body scenarios: drafting with questionnaire and will, and
            // execution with signing alone.
            return new Workflow
            {
                Name = name,
                Scenarios =
                [
                    intake,
                    new Scenario { Name = EventTaxonomy.DraftingScenario, Steps = [questionnaire, will] },
                    new Scenario { Name = EventTaxonomy.ExecutionScenario, Steps = [signing] },
                    close
                ]
            };
        }

        // The trust draft and the funding step carry no optional staff or contacts.
        DraftTrustStep draft = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DraftTrust)
        };
        FundTrustStep funding = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FundTrust)
        };
        // In this branch the completed questionnaire leads to the trust draft.
        questionnaire.OnCompleted = draft;
        draft.OnApproved = signing;
        draft.OnRevised = signing;
        // An executed trust goes to funding rather than closing.
        signing.OnExecuted = funding;
        funding.OnFunded = close.Entry;
        funding.OnUnfunded = funding;   // assets not yet retitled, follow up again

        // In the trust workflow the execution scenario holds signing and funding.
        return new Workflow
        {
            Name = name,
            Scenarios =
            [
                intake,
                new Scenario { Name = EventTaxonomy.DraftingScenario, Steps = [questionnaire, draft] },
                new Scenario { Name = EventTaxonomy.ExecutionScenario, Steps = [signing, funding] },
                close
            ]
        };
    }

    /// <summary>Conservatorship: the petition, the court visitor, the hearing, then the inventory once appointed.</summary>
    public static Workflow
        Conservatorship()
        => CreateConservatorship();

    /// <summary>Trust administration: notice to the beneficiaries, the inventory, then the accounting.</summary>
    public static Workflow
        Trust_Administration()
        => CreateTrustAdministration();

    /// <summary>
    /// Four steps, petition, court visitor, hearing and inventory. An appointment leads to the
    /// inventory and a denial closes the matter; a filed inventory closes it.
    /// </summary>
    static Workflow
        CreateConservatorship()
    {
        // The petition lists the paralegal as optional staff, as does the inventory.
        ConservatorshipPetitionStep petition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition,
                [StaffRoles.Paralegal])
        };
        CourtVisitorStep visitor = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CourtVisitor)
        };
        ConservatorshipHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing)
        };
        ConservatorshipInventoryStep inventory = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RecordInventory,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // A filed petition leads to the court visitor, and the visit leads to the hearing.
        petition.OnFiled = visitor;
        visitor.OnVisited = hearing;
        hearing.OnAppointed = inventory;
        // A denied hearing closes the matter, skipping the inventory.
        hearing.OnDenied = close.Entry;
        inventory.OnFiled = close.Entry;

        // Intake checks conflicts against the protected person.
        return new Workflow
        {
            Name = EventTaxonomy.MatterConservatorship,
            Scenarios =
            [
                Intake(petition, ContactRoles.Protected_Person),
                new Scenario { Name = EventTaxonomy.ConservatorshipScenario, Steps = [petition, visitor, hearing, inventory] },
                close
            ]
        };
    }

    /// <summary>
    /// Three steps in a line, notice to the beneficiaries, inventory and accounting; both
    /// accounting outcomes close the matter.
    /// </summary>
    static Workflow
        CreateTrustAdministration()
    {
        // Notice and inventory list the paralegal as optional staff; the accounting lists the
        // attorney.
        TrustNoticeStep notice = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SendTrustNotice,
                [StaffRoles.Paralegal])
        };
        TrustInventoryStep inventory = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RecordInventory,
                [StaffRoles.Paralegal])
        };
        TrustAccountingStep accounting = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.TrustAccounting,
                [StaffRoles.Attorney])
        };
        Scenario close = Closing();

        // A sent notice leads to the inventory, and a filed inventory leads to the accounting.
        notice.OnSent = inventory;
        inventory.OnFiled = accounting;
        accounting.OnApproved = close.Entry;
        // Approved and surcharged accountings both close.
        accounting.OnSurcharged = close.Entry;

        // Intake checks conflicts against the heir.
        return new Workflow
        {
            Name = EventTaxonomy.MatterTrustAdministration,
            Scenarios =
            [
                Intake(notice, ContactRoles.Heir),
                new Scenario { Name = EventTaxonomy.AdministrationScenario, Steps = [notice, inventory, accounting] },
                close
            ]
        };
    }

    /// <summary>Divorce without children: the petition and its service, financial discovery, negotiation, mediation or trial, then the decree.</summary>
    public static Workflow
        Divorce_Without_Children()
        => CreateDivorce(EventTaxonomy.MatterDivorceWithoutChildren, false);

    /// <summary>Divorce with children: as without children, with temporary orders, a parenting class, a custody evaluation, and a parenting plan before the decree.</summary>
    public static Workflow
        Divorce_With_Children()
        => CreateDivorce(EventTaxonomy.MatterDivorceWithChildren, true);

    /// <summary>
    /// Builds one graph for both kinds of divorce. The pleading, discovery, adjudication and decree
    /// steps are always created; withChildren adds a custody scenario and redirects two targets,
    /// proceed and settled, that several outcomes point to. Pleadings end either at proceed, the
    /// next phase, or at settled, which skips discovery and negotiation.
    /// </summary>
    static Workflow
        CreateDivorce(string name, bool withChildren)
    {
        // review and opposing are single arrays, each passed to many steps below.
        PersonRole[] review = [StaffRoles.Paralegal];
        PersonRole[] opposing = [ContactRoles.Opposing_Counsel];
        DraftPetitionStep draft = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition,
                review)
        };
        FilePetitionStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.BusinessFilingScenario)
        };
        WaiverOfServiceStep waiver = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.WaiverOfService)
        };
        ServiceOfProcessStep service = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ServeProcess)
        };
        AnswerStep answer = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Answer,
                review)
        };
        // Client financials list the attorney as optional staff.
        ClientFinancialsStep financials = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ClientFinancials,
                [StaffRoles.Attorney])
        };
        InventoryStep inventory = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ExchangeInventories,
                review)
        };
        RequestForProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RequestProduction,
                review)
        };
        // Negotiation lists the paralegal as staff and names the petitioner as its contact.
        NegotiationStep negotiation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Negotiate,
                review,
                [ContactRoles.Petitioner])
        };
        // Mediation and trial both name opposing counsel as contact.
        MediationStep mediation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Mediation,
                review,
                opposing)
        };
        TrialStep trial = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Trial,
                review,
                opposing)
        };
        DraftDecreeStep decree = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DraftDecree,
                review)
        };
        // The final hearing names the respondent and opposing counsel as contacts.
        FinalHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FinalHearing,
                review,
                [ContactRoles.Respondent, ContactRoles.Opposing_Counsel])
        };
        // The respondent is the adverse party for the intake conflict check; intake continues into
        // the draft petition.
        Scenario intake = Intake(draft, ContactRoles.Respondent);
        Scenario close = Closing();

        ScenarioStep proceed = financials;   // where the case goes once the pleadings are done
        ScenarioStep settled = decree;       // where the case goes once the terms are settled
        // Empty unless there are children; it is spread into the scenario list so the custody
        // scenario appears only when built.
        Scenario[] children = [];
        if (withChildren)
        {
            // The custody steps are created only in this branch.
            TemporaryOrdersStep temporary = new()
            {
                WorkflowStep = Step(
                    EventTaxonomy.TemporaryOrders,
                    review,
                    opposing)
            };
            ParentingClassStep parenting = new()
            {
                WorkflowStep = Step(
                    EventTaxonomy.ParentingClass)
            };
            CustodyEvaluationStep evaluation = new()
            {
                WorkflowStep = Step(
                    EventTaxonomy.CustodyEvaluation,
                    review)
            };
            ParentingPlanStep plan = new()
            {
                WorkflowStep = Step(
                    EventTaxonomy.ParentingPlan,
                    review)
            };

            // Agreed or ordered, temporary orders lead to the parenting class.
            temporary.OnAgreed = parenting;
            temporary.OnOrdered = parenting;
            parenting.OnCompleted = evaluation;
            // Completing the class moves to the evaluation; overdue repeats the class.
            parenting.OnOverdue = parenting;
            // Both evaluation outcomes rejoin discovery at financials, so the custody branch runs
            // temporary orders, class and evaluation before financial discovery.
            evaluation.OnFavorable = financials;
            evaluation.OnUnfavorable = financials;
            // The plan is reached only as the settled target, and either plan outcome leads to the
            // decree.
            plan.OnApproved = decree;
            plan.OnRevised = decree;

            // Example with children: a waived service now leads to temporary orders, and a settled
            // negotiation leads to the parenting plan before the decree; without children those go
            // to financials and straight to the decree.
            proceed = temporary;
            settled = plan;
            children = [new Scenario { Name = EventTaxonomy.CustodyScenario, Steps = [temporary, parenting, evaluation, plan] }];
        }

        // Approved or revised, the draft petition moves to filing.
        draft.OnApproved = file;
        draft.OnRevised = file;
        // Filed and resubmitted both go to the waiver step.
        file.OnFiled = waiver;
        file.OnResubmitted = waiver;
        // A waived service continues to discovery, while a waiver that comes with agreement skips
        // discovery and goes to the settled target.
        waiver.OnWaived = proceed;
        waiver.OnAgreed = settled;
        // A refused waiver leads to formal service.
        waiver.OnRefused = service;
        service.OnServed = answer;
        // Served leads to the answer; not served repeats service.
        service.OnNotServed = service;
        answer.OnAnswered = proceed;
        // A default answer skips discovery and negotiation and goes to the settled target.
        answer.OnDefault = settled;
        // Discovery runs financials, inventories and production in order; overdue financials
        // repeat the step.
        financials.OnCollected = inventory;
        financials.OnOverdue = financials;
        inventory.OnExchanged = production;
        inventory.OnCompelled = production;
        // Produced or compelled, production leads to negotiation.
        production.OnProduced = negotiation;
        production.OnCompelled = negotiation;
        negotiation.OnSettled = settled;
        // An impasse at negotiation goes to mediation, and one at mediation goes to trial.
        negotiation.OnImpasse = mediation;
        mediation.OnSettled = settled;
        mediation.OnImpasse = trial;
        trial.OnFavorableRuling = settled;
        // Both trial rulings go to the settled target, so every path through adjudication ends on
        // the decree path.
        trial.OnAdverseRuling = settled;
        decree.OnApproved = hearing;
        decree.OnRevised = hearing;
        hearing.OnDecreeSigned = close.Entry;
        // A signed decree closes the matter; required corrections repeat the hearing.
        hearing.OnCorrectionsRequired = hearing;

        // Scenario order is intake, pleading, custody if any, discovery, adjudication, decree and
        // closing.
        return new Workflow
        {
            Name = name,
            Scenarios =
            [
                intake,
                new Scenario { Name = EventTaxonomy.PleadingScenario, Steps = [draft, file, waiver, service, answer] },
                .. children,
                new Scenario { Name = EventTaxonomy.DiscoveryScenario, Steps = [financials, inventory, production] },
                new Scenario { Name = EventTaxonomy.Adjudicate, Steps = [negotiation, mediation, trial] },
                new Scenario { Name = EventTaxonomy.DecreeScenario, Steps = [decree, hearing] },
                close
            ]
        };
    }

    /// <summary>Child custody modification: changed circumstances assessed, a conference, then the hearing.</summary>
    public static Workflow
        Child_Custody_Modification()
        => CreateCustodyModification();

    /// <summary>Prenuptial agreement: financial disclosure, the draft, negotiation, then signing.</summary>
    public static Workflow
        Prenuptial_Agreement()
        => CreatePrenuptialAgreement();

    /// <summary>Guardianship of a minor: the petition, the investigation, then the hearing.</summary>
    public static Workflow
        Guardianship_of_a_Minor()
        => CreateGuardianship();

    /// <summary>Order of protection: the petition with or without a temporary order, then the hearing.</summary>
    public static Workflow
        Order_of_Protection()
        => CreateOrderOfProtection();

    /// <summary>
    /// Three steps: an assessment of changed circumstances, a conference and a hearing.
    /// Insufficient circumstances close the matter at once, a settled conference closes it, and an
    /// impasse leads to the hearing, whose outcomes both close.
    /// </summary>
    static Workflow
        CreateCustodyModification()
    {
        // The assessment, conference and hearing all list the paralegal as optional staff.
        ChangedCircumstancesStep circumstances = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AssessCircumstances,
                [StaffRoles.Paralegal])
        };
        CustodyConferenceStep conference = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Mediation,
                [StaffRoles.Paralegal])
        };
        CustodyHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // Sufficient circumstances lead to the conference.
        circumstances.OnSufficient = conference;
        circumstances.OnInsufficient = close.Entry;
        conference.OnSettled = close.Entry;
        conference.OnImpasse = hearing;
        hearing.OnModified = close.Entry;
        hearing.OnDenied = close.Entry;

        // Intake checks conflicts against the other parent.
        return new Workflow
        {
            Name = EventTaxonomy.MatterCustodyModification,
            Scenarios =
            [
                Intake(circumstances, ContactRoles.Other_Parent),
                new Scenario { Name = EventTaxonomy.CustodyModificationScenario, Steps = [circumstances, conference, hearing] },
                close
            ]
        };
    }

    /// <summary>
    /// Four steps, disclosure, draft, negotiation and signing. An overdue disclosure repeats; an
    /// impasse in negotiation closes the matter without signing.
    /// </summary>
    static Workflow
        CreatePrenuptialAgreement()
    {
        // Disclosure and drafting list the paralegal as optional staff.
        FinancialDisclosureStep disclosure = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DiscloseFinances,
                [StaffRoles.Paralegal])
        };
        DraftPrenupStep draft = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DraftPrenup,
                [StaffRoles.Paralegal])
        };
        PrenupNegotiationStep negotiation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.NegotiateAgreement)
        };
        PrenupSigningStep signing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ExecuteAgreement)
        };
        Scenario close = Closing();

        // Exchanged disclosures lead to the draft; overdue repeats the disclosure.
        disclosure.OnExchanged = draft;
        disclosure.OnOverdue = disclosure;
        draft.OnDrafted = negotiation;
        negotiation.OnAgreed = signing;
        // An impasse closes the matter without signing.
        negotiation.OnImpasse = close.Entry;
        signing.OnExecuted = close.Entry;

        // Intake checks conflicts against the prospective spouse.
        return new Workflow
        {
            Name = EventTaxonomy.MatterPrenuptialAgreement,
            Scenarios =
            [
                Intake(disclosure, ContactRoles.Prospective_Spouse),
                new Scenario { Name = EventTaxonomy.PrenupScenario, Steps = [disclosure, draft, negotiation, signing] },
                close
            ]
        };
    }

    /// <summary>
    /// Three steps, petition, investigation and hearing; both hearing outcomes close the matter.
    /// </summary>
    static Workflow
        CreateGuardianship()
    {
        // The petition lists the paralegal as optional staff.
        GuardianshipPetitionStep petition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition,
                [StaffRoles.Paralegal])
        };
        GuardianshipInvestigationStep investigation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.OrderHomeStudy)
        };
        GuardianshipHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing)
        };
        Scenario close = Closing();

        // A filed petition leads to the investigation, and its report leads to the hearing.
        petition.OnFiled = investigation;
        investigation.OnReported = hearing;
        hearing.OnAppointed = close.Entry;
        hearing.OnDenied = close.Entry;

        // Intake checks conflicts against the other parent.
        return new Workflow
        {
            Name = EventTaxonomy.MatterGuardianship,
            Scenarios =
            [
                Intake(petition, ContactRoles.Other_Parent),
                new Scenario { Name = EventTaxonomy.GuardianshipScenario, Steps = [petition, investigation, hearing] },
                close
            ]
        };
    }

    /// <summary>
    /// Two steps, the petition and the hearing; both petition outcomes lead to the hearing and both
    /// hearing outcomes close.
    /// </summary>
    static Workflow
        CreateOrderOfProtection()
    {
        // The petition lists the paralegal as optional staff.
        ProtectionPetitionStep petition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition,
                [StaffRoles.Paralegal])
        };
        ProtectionHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing)
        };
        Scenario close = Closing();

        petition.OnTemporaryOrder = hearing;
        petition.OnDenied = hearing;   // the hearing is held whether or not a temporary order issued
        hearing.OnEntered = close.Entry;
        hearing.OnDenied = close.Entry;

        // Intake checks conflicts against the respondent.
        return new Workflow
        {
            Name = EventTaxonomy.MatterOrderOfProtection,
            Scenarios =
            [
                Intake(petition, ContactRoles.Respondent),
                new Scenario { Name = EventTaxonomy.ProtectionScenario, Steps = [petition, hearing] },
                close
            ]
        };
    }

    /// <summary>Immigration: the petition, biometrics, the office interview, then approval or denial with an appeal.</summary>
    public static Workflow
        Immigration()
        => CreateImmigration();

    /// <summary>Asylum: the application, biometrics, the interview, then a merits hearing when the interview refers the case, with an appeal after it.</summary>
    public static Workflow
        Asylum()
        => CreateAsylum();

    /// <summary>Naturalization: the application, biometrics, the interview with its test, then the oath.</summary>
    public static Workflow
        Naturalization()
        => CreateNaturalization();

    /// <summary>Removal defense: the notice to appear, bond argued before the master calendar, relief at the individual hearing, then an appeal.</summary>
    public static Workflow
        Removal_Defense()
        => CreateRemovalDefense();

    /// <summary>
    /// Four steps: petition, biometrics, interview and appeal. Biometrics and the interview each
    /// loop on a setback, approval closes the matter, and a denial moves to the appeal, whose
    /// outcomes both close.
    /// </summary>
    static Workflow
        CreateImmigration()
    {
        // The petition lists the attorney as optional staff.
        ImmigrationPetitionStep petition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePetition,
                [StaffRoles.Attorney])
        };
        BiometricsStep biometrics = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Biometrics)
        };
        // The interview and the appeal list the paralegal as optional staff.
        ImmigrationInterviewStep interview = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ImmigrationInterview,
                [StaffRoles.Paralegal])
        };
        ImmigrationAppealStep appeal = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileAppeal,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // The petition's only outcome set here leads to biometrics.
        petition.OnFiled = biometrics;
        biometrics.OnCompleted = interview;
        biometrics.OnMissed = biometrics;           // an appointment missed is re-notified
        interview.OnApproved = close.Entry;
        interview.OnEvidenceRequested = interview;  // a request for evidence keeps the interview open
        // Only a denial leads to the appeal.
        interview.OnDenied = appeal;
        appeal.OnGranted = close.Entry;             // the denial is overturned
        appeal.OnRemoved = close.Entry;             // the denial stands

        // Null against leaves intake without a conflict check, as in the other immigration
        // builders.
        return new Workflow
        {
            Name = EventTaxonomy.MatterImmigration,
            Scenarios =
            [
                Intake(petition, null),
                new Scenario { Name = EventTaxonomy.ImmigrationScenario, Steps = [petition, biometrics, interview, appeal] },
                close
            ]
        };
    }

    /// <summary>
    /// Adds a merits hearing that only a referred interview reaches; a granted interview closes
    /// directly. A denial at the merits hearing leads to the appeal, whose outcomes both close.
    /// </summary>
    static Workflow
        CreateAsylum()
    {
        // The application and the merits hearing list the attorney as optional staff; the
        // interview has none.
        AsylumApplicationStep application = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileApplication,
                [StaffRoles.Attorney])
        };
        BiometricsStep biometrics = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Biometrics)
        };
        AsylumInterviewStep interview = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ImmigrationInterview)
        };
        AsylumMeritsStep merits = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AsylumMeritsHearing,
                [StaffRoles.Attorney])
        };
        ImmigrationAppealStep appeal = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileAppeal,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // The biometrics links match the immigration builder: completed leads on and missed
        // repeats.
        application.OnFiled = biometrics;
        biometrics.OnCompleted = interview;
        biometrics.OnMissed = biometrics;
        interview.OnGranted = close.Entry;    // approvable asylum
        interview.OnReferred = merits;        // referred, the immigration court hears it
        merits.OnGranted = close.Entry;       // withholding or deferral granted
        // A denied merits hearing goes to the appeal.
        merits.OnDenied = appeal;
        appeal.OnGranted = close.Entry;
        appeal.OnRemoved = close.Entry;

        // The body scenario is named with the matter constant MatterAsylum.
        return new Workflow
        {
            Name = EventTaxonomy.MatterAsylum,
            Scenarios =
            [
                Intake(application, null),
                new Scenario { Name = EventTaxonomy.MatterAsylum, Steps = [application, biometrics, interview, merits, appeal] },
                close
            ]
        };
    }

    /// <summary>
    /// Four steps: application, biometrics, interview and oath. A continued interview repeats, a
    /// denial closes without any appeal step, and a sworn oath closes the matter.
    /// </summary>
    static Workflow
        CreateNaturalization()
    {
        // The application lists the paralegal as optional staff.
        NaturalizationApplicationStep application = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileApplication,
                [StaffRoles.Paralegal])
        };
        BiometricsStep biometrics = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Biometrics)
        };
        NaturalizationInterviewStep interview = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ImmigrationInterview)
        };
        OathCeremonyStep oath = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.OathCeremony)
        };
        Scenario close = Closing();

        // The biometrics links match those in the other immigration builders.
        application.OnFiled = biometrics;
        biometrics.OnCompleted = interview;
        biometrics.OnMissed = biometrics;
        interview.OnPassed = oath;
        interview.OnContinued = interview;   // a failed test is retaken
        // A denied interview closes the matter; this builder has no appeal step.
        interview.OnDenied = close.Entry;
        oath.OnSworn = close.Entry;

        // The body scenario is named with the matter constant MatterNaturalization.
        return new Workflow
        {
            Name = EventTaxonomy.MatterNaturalization,
            Scenarios =
            [
                Intake(application, null),
                new Scenario { Name = EventTaxonomy.MatterNaturalization, Steps = [application, biometrics, interview, oath] },
                close
            ]
        };
    }

    /// <summary>
    /// Five steps: notice to appear, bond, master calendar, individual hearing and appeal. Bond
    /// always leads to the calendar, absence there closes the matter, presence leads to the
    /// individual hearing, and a removal order there leads to the appeal.
    /// </summary>
    static Workflow
        CreateRemovalDefense()
    {
        // The notice step lists the attorney as optional staff, as does the individual hearing.
        NoticeToAppearStep nta = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileImmigration,
                [StaffRoles.Attorney])
        };
        ImmigrationBondStep bond = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.BondHearing)
        };
        MasterCalendarStep calendar = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.MasterCalendarHearing)
        };
        IndividualHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.IndividualHearing,
                [StaffRoles.Attorney])
        };
        ImmigrationAppealStep appeal = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileAppeal,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // The notice step has only OnAppeared set, leading to bond.
        nta.OnAppeared = bond;
        bond.OnReleased = calendar;
        bond.OnDetained = calendar;       // held pending the merits either way
        calendar.OnPresent = hearing;
        calendar.OnAbsent = close.Entry;  // removed in absentia, the case is over at the calendar
        hearing.OnGranted = close.Entry;
        // A removal at the individual hearing goes to the appeal; a grant closes.
        hearing.OnRemoved = appeal;
        appeal.OnGranted = close.Entry;   // the appeal reopens or reverses
        appeal.OnRemoved = close.Entry;

        // Null against leaves intake without a conflict check.
        return new Workflow
        {
            Name = EventTaxonomy.MatterRemovalDefense,
            Scenarios =
            [
                Intake(nta, null),
                new Scenario { Name = EventTaxonomy.RemovalScenario, Steps = [nta, bond, calendar, hearing, appeal] },
                close
            ]
        };
    }

    /// <summary>Personal injury: the investigation, the demand, then suit with records, a deposition, and the adjudication.</summary>
    public static Workflow
        Personal_Injury()
        => CreatePersonalInjury();

    /// <summary>Medical malpractice: an expert pre-suit review, then the demand, suit with records, a deposition, and the adjudication.</summary>
    public static Workflow
        Medical_Malpractice()
        => CreateMedicalMalpractice();

    /// <summary>
    /// Six steps: investigation, demand, complaint, injury records production, deposition and
    /// ruling. A settled demand closes without suit; from the complaint on, the path adds a
    /// deposition between production and the ruling.
    /// </summary>
    static Workflow
        CreatePersonalInjury()
    {
        // The investigation lists the paralegal as staff and names the physician as contact.
        InjuryInvestigationStep investigation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.InvestigateInjury,
                [StaffRoles.Paralegal],
                [ContactRoles.Physician])
        };
        InjuryDemandStep demand = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Demand,
                [StaffRoles.Paralegal])
        };
        // The complaint is named with the injury complaint and served on the tortfeasor.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.InjuryComplaint,
            Served = ContactRoles.Tortfeasor
        };
        // Production draws InjuryRecords from the tortfeasor.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceInjuryRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.InjuryRecordsRequest,
            SummaryName = EventTaxonomy.InjuryRecordsSummary,
            From = ContactRoles.Tortfeasor,
            Kinds = InjuryRecords
        };
        // DepositionStep takes the witness role and what the testimony is about; here the
        // tortfeasor about the incident.
        DepositionStep deposition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.TakeDeposition,
                [StaffRoles.Attorney]),
            Witness = ContactRoles.Tortfeasor,
            Of = EventTaxonomy.Incident
        };
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.Tortfeasor,
            Opponent = ContactRoles.Tortfeasor
        };
        Scenario close = Closing();

        // The investigation's only outcome set here leads to the demand.
        investigation.OnInvestigated = demand;
        demand.OnSettled = close.Entry;
        // OnSuit is the demand's refusal outcome in this builder and leads to the complaint.
        demand.OnSuit = file;
        file.OnFiled = production;
        production.OnProduced = deposition;
        production.OnCompelled = deposition;
        deposition.OnTaken = ruling;
        // Taken or skipped, the deposition leads to the ruling.
        deposition.OnSkipped = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;   // zero verdict

        // Intake continues into the investigation with the tortfeasor as adverse party.
        return new Workflow
        {
            Name = EventTaxonomy.MatterPersonalInjury,
            Scenarios =
            [
                Intake(investigation, ContactRoles.Tortfeasor),
                new Scenario { Name = EventTaxonomy.FileClaim, Steps = [investigation, demand, file, production, deposition, ruling] },
                close
            ]
        };
    }

    /// <summary>
    /// Same shape as personal injury, but an expert review replaces the investigation and can end
    /// the matter: an unsupported review closes before any demand. The physician is the served
    /// party, the records source, the deponent and the opponent.
    /// </summary>
    static Workflow
        CreateMedicalMalpractice()
    {
        // The review lists the paralegal as optional staff.
        ExpertReviewStep review = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewMatter,
                [StaffRoles.Paralegal])
        };
        InjuryDemandStep demand = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Demand,
                [StaffRoles.Paralegal])
        };
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.MalpracticeComplaint,
            Served = ContactRoles.Physician
        };
        // Production draws MalpracticeRecords from the physician.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceMedicalRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.MedicalRecordsRequest,
            SummaryName = EventTaxonomy.MedicalRecordsSummary,
            From = ContactRoles.Physician,
            Kinds = MalpracticeRecords
        };
        // The physician is deposed about the care given.
        DepositionStep deposition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.TakeDeposition,
                [StaffRoles.Attorney]),
            Witness = ContactRoles.Physician,
            Of = EventTaxonomy.Care
        };
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.Noncompliance,
            Opponent = ContactRoles.Physician
        };
        Scenario close = Closing();

        // A supported review leads to the demand; an unsupported one closes the matter.
        review.OnSupported = demand;
        review.OnUnsupported = close.Entry;
        demand.OnSettled = close.Entry;
        demand.OnSuit = file;
        file.OnFiled = production;
        production.OnProduced = deposition;
        production.OnCompelled = deposition;
        deposition.OnTaken = ruling;
        deposition.OnSkipped = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // Intake checks conflicts against the physician.
        return new Workflow
        {
            Name = EventTaxonomy.MatterMedicalMalpractice,
            Scenarios =
            [
                Intake(review, ContactRoles.Physician),
                new Scenario { Name = EventTaxonomy.InjuryScenario, Steps = [review, demand, file, production, deposition, ruling] },
                close
            ]
        };
    }

    /// <summary>Workers' compensation: the claim against the employer, then the hearing on whether the disability is compensable.</summary>
    public static Workflow
        Workers_Compensation()
        => CreateWorkersCompensation();

    /// <summary>
    /// Two steps, the claim and the hearing. An accepted claim closes without any hearing; a denied
    /// one goes to the hearing, whose outcomes both close.
    /// </summary>
    static Workflow
        CreateWorkersCompensation()
    {
        // The claim lists the paralegal as optional staff.
        WorkersClaimStep claim = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileClaim,
                [StaffRoles.Paralegal])
        };
        CompensationHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing)
        };
        Scenario close = Closing();

        // An accepted claim closes the matter without a hearing.
        claim.OnAccepted = close.Entry;
        claim.OnDenied = hearing;
        hearing.OnAwarded = close.Entry;
        hearing.OnDenied = close.Entry;

        // The body scenario is named InjuryScenario, the same name the malpractice builder uses.
        return new Workflow
        {
            Name = EventTaxonomy.MatterWorkersCompensation,
            Scenarios =
            [
                Intake(claim, ContactRoles.Employer),
                new Scenario { Name = EventTaxonomy.InjuryScenario, Steps = [claim, hearing] },
                close
            ]
        };
    }

    /// <summary>Copyright infringement: a cease and desist, registration and suit when refused, records, then the adjudication.</summary>
    public static Workflow
        Copyright_Infringement()
        => CreateCopyrightInfringement();

    /// <summary>Trademark registration: a search that may reveal prior marks, the application, office actions answered until the mark registers.</summary>
    public static Workflow
        Trademark_Registration()
        => CreateTrademarkRegistration();

    /// <summary>Patent application: a prior art search, the application, and the examination's rejections narrowed until the patent issues.</summary>
    public static Workflow
        Patent_Application()
        => CreatePatentApplication();

    /// <summary>
    /// Five steps: cease and desist, registration, complaint, infringement records production and
    /// ruling. Compliance with the letter closes the matter, and a refusal leads to registration; a
    /// registration that is granted or refused leads to suit, while a declined one closes.
    /// </summary>
    static Workflow
        CreateCopyrightInfringement()
    {
        CeaseAndDesistStep cease = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SendCeaseAndDesist)
        };
        // Registration lists the paralegal as optional staff.
        CopyrightRegistrationStep register = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Register,
                [StaffRoles.Paralegal])
        };
        // The complaint is named with the infringement complaint and served on the infringer.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.InfringementComplaint,
            Served = ContactRoles.Infringer
        };
        // Production draws InfringementRecords from the infringer.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceInfringementRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.InfringementRecordsRequest,
            SummaryName = EventTaxonomy.InfringementRecordsSummary,
            From = ContactRoles.Infringer,
            Kinds = InfringementRecords
        };
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.Copying,
            Opponent = ContactRoles.Infringer
        };
        Scenario close = Closing();

        // A complied letter closes; a refused letter leads to registration.
        cease.OnComplied = close.Entry;
        cease.OnRefused = register;
        register.OnRegistered = file;
        register.OnRefused = file;        // a refused registration still permits suit
        register.OnDeclined = close.Entry; // the client does not register, no suit
        // From filing onward the path is the shared litigation path: production, ruling, then
        // closing.
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // Intake checks conflicts against the infringer.
        return new Workflow
        {
            Name = EventTaxonomy.MatterCopyrightInfringement,
            Scenarios =
            [
                Intake(cease, ContactRoles.Infringer),
                new Scenario { Name = EventTaxonomy.InfringementScenario, Steps = [cease, register, file, production, ruling] },
                close
            ]
        };
    }

    /// <summary>
    /// Four steps: search, application, office action and registration. A taken mark repeats the
    /// search and each further office action repeats the action step; a registration that goes
    /// through or is abandoned closes the matter.
    /// </summary>
    static Workflow
        CreateTrademarkRegistration()
    {
        // The search and the application list the attorney as optional staff.
        TrademarkSearchStep search = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SearchMark,
                [StaffRoles.Attorney])
        };
        TrademarkApplicationStep application = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileApplication,
                [StaffRoles.Attorney])
        };
        // The action step, of type OfficeFenviRex, is named AnswerOfficeAction and lists the
        // paralegal as optional staff.
        OfficeFenviRex action = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AnswerOfficeAction,
                [StaffRoles.Paralegal])
        };
        TrademarkRegistrationStep publish = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Register,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // A clear search leads to the application.
        search.OnClear = application;
        search.OnTaken = search;            // a conflicting mark, pick another
        // A filed application leads to the action step; approval there leads to registration.
        application.OnFiled = action;
        action.OnApproved = publish;
        action.OnOfficeAction = action;      // the examiner refuses again, the applicant answers again
        publish.OnRegistered = close.Entry;
        publish.OnAbandoned = close.Entry;   // opposition or re-refusals, the mark drops

        // Null against leaves intake without a conflict check.
        return new Workflow
        {
            Name = EventTaxonomy.MatterTrademarkRegistration,
            Scenarios =
            [
                Intake(search, null),
                new Scenario { Name = EventTaxonomy.RegistrationScenario, Steps = [search, application, action, publish] },
                close
            ]
        };
    }

    /// <summary>
    /// Four steps: prior art search, application, office action and issuance. The search can loop
    /// as claims narrow or close the matter when abandoned, and the action loops until allowed.
    /// </summary>
    static Workflow
        CreatePatentApplication()
    {
        // The search lists the paralegal as optional staff; the application lists the attorney.
        PriorArtSearchStep search = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.SearchPriorArt,
                [StaffRoles.Paralegal])
        };
        PatentApplicationStep application = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileApplication,
                [StaffRoles.Attorney])
        };
        // The action step, of type PatentOfficeFenviRex, carries no optional staff or contacts.
        PatentOfficeFenviRex action = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.AnswerOfficeAction)
        };
        PatentIssuanceStep issuance = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.IssuePatent,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // A clear search leads to the application.
        search.OnClear = application;
        search.OnNarrowed = search;        // prior art found, the claims narrow and the search reruns
        search.OnAbandoned = close.Entry;  // nothing patentable remains
        application.OnFiled = action;
        // An allowed action leads to issuance, whose two outcomes both close.
        action.OnAllowed = issuance;
        action.OnOfficeAction = action;    // rejections narrow the claims and are answered again
        issuance.OnIssued = close.Entry;
        issuance.OnAbandoned = close.Entry;

        // The patent and trademark body scenarios share RegistrationScenario as their name.
        return new Workflow
        {
            Name = EventTaxonomy.MatterPatentApplication,
            Scenarios =
            [
                Intake(search, null),
                new Scenario { Name = EventTaxonomy.RegistrationScenario, Steps = [search, application, action, issuance] },
                close
            ]
        };
    }

    /// <summary>Paternity: the petition, testing, then the support order.</summary>
    public static Workflow
        Paternity()
        => CreatePaternity();

    /// <summary>
    /// Three steps: petition, testing and support order. Missed testing repeats, an exclusion
    /// closes the matter without an order, and an inclusion leads to the order, which repeats for
    /// corrections until signed.
    /// </summary>
    static Workflow
        CreatePaternity()
    {
        PaternityPetitionStep petition = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FilePaternityPetition)
        };
        // Testing lists the attorney as optional staff; the order lists the paralegal.
        DnaTestingStep testing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ArrangeTesting,
                [StaffRoles.Attorney])
        };
        ChildSupportOrderStep order = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ChildSupportOrder,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // The petition's only outcome set here leads to testing.
        petition.OnFiled = testing;
        // Missed testing repeats; an inclusion leads to the support order.
        testing.OnMissed = testing;
        testing.OnIncluded = order;
        // An exclusion closes the matter without a support order.
        testing.OnExcluded = close.Entry;
        order.OnSigned = close.Entry;
        // A signed order closes; corrections repeat the order step.
        order.OnCorrections = order;

        // Intake checks conflicts against the other parent.
        return new Workflow
        {
            Name = EventTaxonomy.MatterPaternity,
            Scenarios =
            [
                Intake(petition, ContactRoles.Other_Parent),
                new Scenario { Name = EventTaxonomy.PaternityScenario, Steps = [petition, testing, order] },
                close
            ]
        };
    }

    /// <summary>Probate: the application, the inventory, creditor claims, and the closing of the estate.</summary>
    public static Workflow
        Probate()
        => CreateProbate();

    /// <summary>
    /// Four steps: application, inventory, creditor claims and estate closing. A rejected
    /// application closes the matter at once, and the estate closing step repeats for corrections
    /// until closed.
    /// </summary>
    static Workflow
        CreateProbate()
    {
        // The application and claims list the paralegal as optional staff; the inventory lists the
        // attorney.
        ProbateApplicationStep application = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileApplication,
                [StaffRoles.Paralegal])
        };
        EstateInventoryStep inventory = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RecordInventory,
                [StaffRoles.Attorney])
        };
        CreditorClaimsStep claims = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RecordClaims,
                [StaffRoles.Paralegal])
        };
        // The estate closing step is given the PostInventory name and lists the paralegal as
        // optional staff.
        EstateClosingStep closing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.PostInventory,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // An admitted application leads to the inventory; a rejected one closes.
        application.OnAdmitted = inventory;
        application.OnRejected = close.Entry;
        inventory.OnFiled = claims;
        claims.OnResolved = closing;
        closing.OnClosed = close.Entry;
        // A closed estate leads to the closing scenario; corrections repeat the step.
        closing.OnCorrections = closing;

        // Intake checks conflicts against the heir.
        return new Workflow
        {
            Name = EventTaxonomy.MatterProbate,
            Scenarios =
            [
                Intake(application, ContactRoles.Heir),
                new Scenario { Name = EventTaxonomy.AdministrationScenario, Steps = [application, inventory, claims, closing] },
                close
            ]
        };
    }

    /// <summary>Residential purchase: contract review and inspection, the title examination and curing defects, then closing and recording.</summary>
    public static Workflow
        Residential_Purchase()
        => CreateResidentialPurchase();

    /// <summary>
    /// Six steps across three scenarios: contract review and inspection, title examination and
    /// cure, and settlement and recording. A terminated inspection or an abandoned cure closes the
    /// matter early; an uncured defect and a delayed settlement each repeat their step.
    /// </summary>
    static Workflow
        CreateResidentialPurchase()
    {
        // The contract review and the inspection name the real estate agent as contact, with null
        // staff turned into an empty list.
        ContractReviewStep review = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewPurchaseContract,
                null,
                [ContactRoles.Real_Estate_Agent])
        };
        InspectionStep inspection = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Inspection,
                null,
                [ContactRoles.Real_Estate_Agent])
        };
        // The title examination lists the attorney as optional staff.
        TitleExaminationStep title = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ExamineTitle,
                [StaffRoles.Attorney])
        };
        CureTitleStep cure = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.CureDefects)
        };
        // Settlement lists the paralegal as staff and names the lender and the agent as contacts.
        SettlementStep settlement = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ClosingAttendance,
                [StaffRoles.Paralegal],
                [ContactRoles.Lender, ContactRoles.Real_Estate_Agent])
        };
        RecordingStep recording = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.RecordDeed)
        };
        Scenario close = Closing();

        // Amended or accepted as written, the contract review leads to the inspection.
        review.OnAmended = inspection;
        review.OnAcceptedAsWritten = inspection;   // seller declines the offered fix
        inspection.OnProceeding = title;
        // A terminated inspection closes the matter before any title work.
        inspection.OnTerminated = close.Entry;
        title.OnClearTitle = settlement;
        // A clear title goes straight to settlement; a defect goes to the cure step first.
        title.OnTitleDefect = cure;
        cure.OnCured = settlement;
        cure.OnUncured = cure;                     // extensions until cured or abandoned
        cure.OnAbandoned = close.Entry;
        // A closed settlement leads to recording, whose two outcomes both close.
        settlement.OnClosed = recording;
        settlement.OnDelayed = settlement;         // lender slip, closing pushed, tried again
        recording.OnRecorded = close.Entry;
        recording.OnRerecorded = close.Entry;      // a corrected deed is recorded

        // Intake checks conflicts against the seller, and the three body scenarios follow in the
        // order contract, title, settlement.
        return new Workflow
        {
            Name = EventTaxonomy.MatterResidentialPurchase,
            Scenarios =
            [
                Intake(review, ContactRoles.Seller),
                new Scenario { Name = EventTaxonomy.Contract, Steps = [review, inspection] },
                new Scenario { Name = EventTaxonomy.TitleScenario, Steps = [title, cure] },
                new Scenario { Name = EventTaxonomy.ClosingAttendance, Steps = [settlement, recording] },
                close
            ]
        };
    }

    /// <summary>Eviction: notice to quit, suit if the default is not cured, then the hearing on possession.</summary>
    public static Workflow
        Eviction()
        => CreateEviction();

    /// <summary>Foreclosure defense: default review, loss mitigation against the clock, mediation, then the judicial hearing.</summary>
    public static Workflow
        Foreclosure_Defense()
        => CreateForeclosureDefense();

    /// <summary>Commercial lease: LOI, draft, negotiation, then signature.</summary>
    public static Workflow
        Commercial_Lease()
        => CreateCommercialLease();

    /// <summary>
    /// Three steps: notice to quit, complaint and hearing. A cured default closes the matter at the
    /// notice; an uncured one leads to suit and the hearing, whose outcomes both close.
    /// </summary>
    static Workflow
        CreateEviction()
    {
        // The notice lists the paralegal as optional staff.
        NoticeToQuitStep notice = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.NoticeToQuit,
                [StaffRoles.Paralegal])
        };
        // The complaint is named with the eviction complaint and served on the tenant.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.EvictionComplaint,
            Served = ContactRoles.Tenant
        };
        EvictionHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.TrialScenario)
        };
        Scenario close = Closing();

        // A cured default closes; an uncured one leads to the complaint.
        notice.OnCured = close.Entry;
        notice.OnUncured = file;
        file.OnFiled = hearing;
        hearing.OnPossession = close.Entry;
        hearing.OnDenied = close.Entry;

        // Intake checks conflicts against the tenant.
        return new Workflow
        {
            Name = EventTaxonomy.MatterEviction,
            Scenarios =
            [
                Intake(notice, ContactRoles.Tenant),
                new Scenario { Name = EventTaxonomy.EvictionScenario, Steps = [notice, file, hearing] },
                close
            ]
        };
    }

    /// <summary>
    /// Four steps: default review, loss mitigation, mediation and hearing. A modification closes
    /// the matter, a denial moves to mediation, and an overdue application repeats; reinstatement
    /// at mediation closes, while an impasse leads to the hearing.
    /// </summary>
    static Workflow
        CreateForeclosureDefense()
    {
        // The review lists the attorney as optional staff; loss mitigation and the hearing list
        // the paralegal.
        DefaultReviewStep review = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewDefault,
                [StaffRoles.Attorney])
        };
        LossMitigationStep apply = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.LossMitigation,
                [StaffRoles.Paralegal])
        };
        ForeclosureMediationStep mediation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Mediation)
        };
        ForeclosureHearingStep hearing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Hearing,
                [StaffRoles.Paralegal])
        };
        Scenario close = Closing();

        // The review's only outcome set here leads to loss mitigation.
        review.OnReviewed = apply;
        apply.OnModified = close.Entry;
        apply.OnDenied = mediation;
        // An overdue loss mitigation application repeats the step.
        apply.OnOverdue = apply;
        mediation.OnReinstated = close.Entry;
        mediation.OnImpasse = hearing;
        // Dismissed and judgment both close the matter.
        hearing.OnDismissed = close.Entry;
        hearing.OnJudgment = close.Entry;

        // Intake checks conflicts against the lender.
        return new Workflow
        {
            Name = EventTaxonomy.MatterForeclosureDefense,
            Scenarios =
            [
                Intake(review, ContactRoles.Lender),
                new Scenario { Name = EventTaxonomy.ForeclosureScenario, Steps = [review, apply, mediation, hearing] },
                close
            ]
        };
    }

    /// <summary>
    /// Four steps: letter of intent, draft, negotiation and signing. Walking away at the letter or
    /// an impasse in negotiation closes the matter early.
    /// </summary>
    static Workflow
        CreateCommercialLease()
    {
        LetterOfIntentStep loi = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ReviewLoi)
        };
        // The lease draft lists the paralegal as optional staff; the other steps carry none.
        LeaseDraftStep draft = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DraftLease,
                [StaffRoles.Paralegal])
        };
        LeaseNegotiationStep negotiation = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.NegotiateAgreement)
        };
        LeaseSigningStep signing = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ExecuteAgreement)
        };
        Scenario close = Closing();

        // An agreed letter of intent leads to the draft.
        loi.OnAgreed = draft;
        // Walking away at the letter of intent closes the matter before any drafting.
        loi.OnWalked = close.Entry;
        draft.OnDrafted = negotiation;
        negotiation.OnAgreed = signing;
        // An impasse closes without signing; an executed lease also closes.
        negotiation.OnImpasse = close.Entry;
        signing.OnExecuted = close.Entry;

        // Intake checks conflicts against the landlord.
        return new Workflow
        {
            Name = EventTaxonomy.MatterCommercialLease,
            Scenarios =
            [
                Intake(loi, ContactRoles.Landlord),
                new Scenario { Name = EventTaxonomy.LeaseScenario, Steps = [loi, draft, negotiation, signing] },
                close
            ]
        };
    }

    /// <summary>Shareholder dispute: the demand, suit against the opposing shareholder and its records, then the adjudication.</summary>
    public static Workflow
        Shareholder_Dispute()
        => CreateShareholderDispute();

    /// <summary>
    /// Same litigation shape as the contract builder: a buyout demand, suit after refusal,
    /// CorporateRecords production from the opposing shareholder, then the ruling. A resolved
    /// demand closes without suit.
    /// </summary>
    static Workflow
        CreateShareholderDispute()
    {
        // The demand carries no optional staff or contacts.
        ShareholderDemandStep demand = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.DemandBuyout)
        };
        // The complaint is named with the shareholder complaint and served on the opposing
        // shareholder.
        FileComplaintStep file = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.FileSuit),
            ComplaintName = EventTaxonomy.ShareholderComplaint,
            Served = ContactRoles.Opposing_Shareholder
        };
        // Production draws CorporateRecords from the opposing shareholder.
        RecordsProductionStep production = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.ProduceCorporateRecords,
                [StaffRoles.Paralegal]),
            RequestName = EventTaxonomy.CorporateRecordsRequest,
            SummaryName = EventTaxonomy.CorporateRecordsSummary,
            From = ContactRoles.Opposing_Shareholder,
            Kinds = CorporateRecords
        };
        // The ruling's dispute is the shareholder claims, against the opposing shareholder.
        AdjudicationStep ruling = new()
        {
            WorkflowStep = Step(
                EventTaxonomy.Adjudicate,
                [StaffRoles.Paralegal],
                [ContactRoles.Opposing_Counsel]),
            Dispute = EventTaxonomy.ShareholderClaims,
            Opponent = ContactRoles.Opposing_Shareholder
        };
        Scenario close = Closing();

        // A resolved demand closes; a refused one leads to the complaint.
        demand.OnResolved = close.Entry;
        demand.OnRefused = file;
        file.OnFiled = production;
        production.OnProduced = ruling;
        production.OnCompelled = ruling;
        ruling.OnSettled = close.Entry;
        ruling.OnWon = close.Entry;
        ruling.OnLost = close.Entry;

        // Intake checks conflicts against the opposing shareholder, and the body scenario lists
        // the four litigation steps in order.
        return new Workflow
        {
            Name = EventTaxonomy.MatterShareholderDispute,
            Scenarios =
            [
                Intake(demand, ContactRoles.Opposing_Shareholder),
                new Scenario { Name = EventTaxonomy.ShareholderScenario, Steps = [demand, file, production, ruling] },
                close
            ]
        };
    }
}
