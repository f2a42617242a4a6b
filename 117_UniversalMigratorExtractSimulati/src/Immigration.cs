/*
 * Simulates an immigration case as a set of scenario steps. Each step reads staff and contacts
 * from the matter's role assignments and schedules activities in sequence by passing one
 * activity's TillDate as the next one's notBefore. It attaches documents to those activities and
 * returns At with a successor step property and a date. Outcomes come from Dice.Check on attorney,
 * client, paralegal or officer attributes, usually inside callbacks given to Defer or
 * ClientReview.Of, and they move ClientSatisfaction up or down. The two interview steps keep an
 * Attempts counter on the step object itself, so a repeated invocation takes a shorter, easier
 * retry path.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Files a notice of appeal, schedules the appeal hearing, and decides it in the Defer callback
/// tied to that hearing; OnGranted and OnRemoved are the two possible successors.
/// </summary>
public class ImmigrationAppealStep : ScenarioStep
{
    public ScenarioStep? OnGranted { get; set; }
    public ScenarioStep? OnRemoved { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        // The officer is read from RoleAssignments rather than assigned, so it comes from an
        // earlier step, while the judge is assigned here.
        var officer = matter.RoleAssignments[ContactRoles.Immigration_Officer];
        var judge = matter.Assign(ContactRoles.Judge);
        var petition = matter.Schedule(
            Values.Board_of_Immigration_Appeals_Notice_of_Appeal_Filed,
            20, [attorney]);
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading,
            Files.Notice_of_Appeal, attorney, petition);
        // The hearing can start no earlier than 150 days after the notice-of-appeal activity ends;
        // for example, a notice ending on day 10 puts the hearing on or after day 160.
        var hearing = matter.Schedule(
            Values.Board_of_Immigration_Appeals_Hearing,
            20, [attorney, matter.Client, judge, officer],
            optional: OptionalPeople(matter),
            notBefore: petition.TillDate.AddDays(150));
        return Defer(matter, hearing, () =>
        {
            // Re-reads the attorney when the callback runs instead of using the one read at
            // Invoke, while officer and judge are still the values captured at Invoke.
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The attorney's Intelligence is checked against 13 plus the officer's Intelligence
            // modifier, with the attorney's proficiency in the matter's practice area; an officer
            // modifier of +2 makes the target 15.
            if (matter.Firm.Dice.Check(attorney.Intelligence,
                13 + matter.Firm.Dice.Modifier(officer.Intelligence),
                attorney.Proficiency(matter.PracticeArea)) == true)
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                    Files.Order_Granting_Appeal, judge, hearing);
                // A granted appeal adds a short removal-proceedings activity that cannot start
                // before the hearing ends, and the next step is dated at the end of that activity.
                var proceedings = matter.Schedule(
                    Values.Representation_in_Removal_Proceedings,
                    3, [attorney, matter.Client],
                    notBefore: hearing.TillDate);
                matter.ClientSatisfaction++;
                return At(OnGranted, proceedings.TillDate);
            }
            else
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                    Files.Order_Dismissing_Appeal, judge, hearing);
                // A dismissed appeal leads the paralegal and client into a habeas corpus action,
                // and OnRemoved is dated at the end of that action rather than at the hearing.
                var filing = matter.Schedule(
                    Values.Habeas_Corpus_Action,
                    5, [paralegal, matter.Client],
                    notBefore: hearing.TillDate);
                matter.ClientSatisfaction--;
                return At(OnRemoved, filing.TillDate);
            }
        });
    }
}

/// <summary>
/// Runs the I-130 spouse interview and has three outcomes: approval, one request for more evidence,
/// or denial. Which outcome is possible depends on the Attempts value kept on the step.
/// </summary>
public class ImmigrationInterviewStep : ScenarioStep
{
    /// <summary>
    /// The evidence-request path dereferences this with "!", so it has to be set before a first
    /// interview can fail.
    /// </summary>
    public DocumentFile? Input_Petition { get; set; }
    public int Attempts { get; set; } = 0;
    public ScenarioStep? OnApproved { get; set; }
    public ScenarioStep? OnEvidenceRequested { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var officer = matter.RoleAssignments[ContactRoles.Immigration_Officer];
        // The first interview waits at least 270 days from now, while the interview that follows
        // an evidence request waits at least 90 days.
        var interview = matter.Schedule(
            Values.I130_Alien_Spouse_Interview,
            15, [attorney, matter.Client, officer],
            optional: OptionalPeople(matter),
            notBefore: matter.Firm.Clock.Now.AddDays(Attempts == 0 ? 270 : 90));
        return Defer(matter, interview, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The difficulty is 12 on the first attempt and 12 - 4 = 8 on the second, so the retry
            // is easier.
            var difficultyClass = 12 - (4 * Attempts);
            var dice = matter.Firm.Dice;
            // The attorney's Charisma is checked against the difficulty plus the officer's Wisdom
            // modifier, with the attorney's practice-area proficiency; the leading "+" is unary
            // and does not change the value.
            if (dice.Check(attorney.Charisma,
                + difficultyClass + dice.Modifier(officer.Wisdom),
                attorney.Proficiency(matter.PracticeArea)) == true)
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Notice,
                    Files.Notice_of_Decision, officer, interview);
                var grant = matter.Schedule(
                    Values.I130_Alien_Spouse_Petition_Granted,
                    3, [attorney, matter.Client],
                    notBefore: interview.TillDate);
                matter.ClientSatisfaction++;
                return At(OnApproved, grant.TillDate);
            }
            else if (Attempts == 0)
            {
                // This branch runs only on a first failure: the officer's evidence request is
                // filed, and the paralegal prepares a response letter after the interview ends.
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Letter,
                    Files.I130_Petition_Evidence_Request, officer, interview);
                var scheduled = matter.Schedule(
                    Values.I130_Letter_Preparation,
                    12, [paralegal],
                    notBefore: interview.TillDate);
                var review = matter.AddDocument(Folders.Correspondence, DocumentCategories.Administration,
                    Files.I130_Letter, paralegal, scheduled);
                // The letter goes to client review starting when its preparation ends. The
                // callback receives the accepted review activity, and evidence gathering starts no
                // earlier than that activity's end.
                return ClientReview.Of(matter, review, paralegal, scheduled.TillDate, accepted =>
                {
                    var evidenceGathering = matter.Schedule(
                        Values.I130_Evidence_Gathering,
                        2, [paralegal],
                        notBefore: accepted.TillDate);
                    Input_Petition!.AddVersion(Descriptions.I130_additional_evidence, paralegal,
                        evidenceGathering);
                    // Setting Attempts to 1 means the next Invoke of this step uses the 90-day
                    // wait and difficulty 8, and a further failure falls through to denial.
                    Attempts = 1;
                    return At(OnEvidenceRequested, evidenceGathering.TillDate);
                });
            }
            else
            {
                // A failure on the retry records the denial notice and continues at the
                // interview's end with no further scheduling.
                matter.AddDocument(Folders.Orders, DocumentCategories.Notice,
                    Files.I130_Petition_Denied, officer, interview);
                matter.ClientSatisfaction--;
                return At(OnDenied, interview.TillDate);
            }
        });
    }
}

/// <summary>
/// Prepares and files the I-130 petition, sends it through client review, then books biometrics and
/// pays the filing fee before passing on to OnFiled.
/// </summary>
public class ImmigrationPetitionStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var preparation = matter.Schedule(
            Values.I130_Alien_Spouse_Petition_Preparation,
            20, [paralegal]);
        var petition = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration,
            Files.I130_Petition, paralegal, preparation);
        var scheduled = matter.Schedule(
            Values.I130_Petition_Filed,
            8, [attorney],
            notBefore: preparation.TillDate);
        // The paralegal's Intelligence is checked against 8 with no proficiency. On failure, a
        // query-handling activity is added after filing and the petition gets a "filed" version,
        // which pushes the review start back to the end of that activity.
        if (!matter.Firm.Dice.Check(paralegal.Intelligence,
            8, 0))
        {
            scheduled = matter.Schedule(Values.I130_Petition_Address_Queries,
                8, [paralegal],
                notBefore: scheduled.TillDate);
            petition.AddVersion(Descriptions.filed, paralegal, scheduled);
        }
        var review = ClientReview.Of(matter, petition, paralegal, scheduled.TillDate, accepted =>
        {
            var scheduled = matter.Schedule(
                Values.I130_Biometrics_Appointment,
                3, [paralegal],
                notBefore: accepted.TillDate);
            // Charges the filing fee as a quantity of 1 at 675, against the biometrics activity.
            matter.Charge(scheduled, Values.I130_Filing_Fee, 1M, 675M);
            // WentWell is set before the Dexterity check against 5. On failure, Redo replaces the
            // activity with a rescheduling, so the continuation date comes from the rescheduled
            // activity.
            scheduled.WentWell = true;
            if (!matter.Firm.Dice.Check(paralegal.Dexterity,
                5, 0))
            {
                scheduled = matter.Redo(scheduled, Values.I130_Biometrics_Rescheduling,
                    3, [paralegal], 1);
            }
            // Hand receives a setter that stores the petition as Input_Petition on a
            // BiometricsStep, together with OnFiled.
            Hand<BiometricsStep>(step => step.Input_Petition = petition, OnFiled);
            return At(OnFiled, scheduled.TillDate);
        });
        // Invoke returns the review result itself, so the fee, biometrics and hand-off happen only
        // inside the acceptance callback.
        return review;
    }
}

/// <summary>
/// Prepares the N-400 application with the client, files it after client review, then books
/// biometrics and charges the application fee.
/// </summary>
public class NaturalizationApplicationStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var preparation = matter.Schedule(
            Values.N400_Application_Preparation,
            12, [paralegal, matter.Client]);
        var application = matter.AddDocument(Folders.Pleadings, DocumentCategories.Administration,
            Files.N400_Application, paralegal, preparation);
        var notice = matter.Schedule(
            Values.N400_Application_Filed,
            4, [attorney],
            notBefore: preparation.TillDate);
        // Client review starts only after the filing-notice activity ends, not right after
        // preparation.
        return ClientReview.Of(matter, application, paralegal, notice.TillDate, accepted =>
        {
            var scheduled = matter.Schedule(
                Values.N400_Biometrics_Appointment,
                3, [paralegal],
                notBefore: accepted.TillDate);
            // Charges a quantity of 1 at 760, and the biometrics appointment becomes the matter's
            // Filing.
            matter.Charge(scheduled, Values.N400_Naturalization_Application, 1M, 760M);
            matter.Filing = scheduled;
            // Gives Hand a setter that stores the application as Input_Filing on a BiometricsStep,
            // together with OnFiled.
            Hand<BiometricsStep>(step => step.Input_Filing = application, OnFiled);
            return At(OnFiled, scheduled.TillDate);
        });
    }
}

/// <summary>
/// Runs the naturalization interview. Attempts selects the first interview or a re-examination, and
/// a second failure leads to denial and an N-336 hearing.
/// </summary>
public class NaturalizationInterviewStep : ScenarioStep
{
    public DocumentFile? Input_Application { get; set; }
    public int Attempts { get; set; } = 0;
    public ScenarioStep? OnPassed { get; set; }
    public ScenarioStep? OnContinued { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        // A new officer is assigned, and a filing-acceptance activity is scheduled, on every
        // invocation, including a re-examination.
        var officer = matter.Assign(ContactRoles.Immigration_Officer);
        var filing = matter.Schedule(
            Values.N400_Filing_Acceptance,
            6, [attorney, matter.Client]);
        // The first interview waits at least 270 days after filing acceptance ends; a
        // re-examination uses a different activity value and waits at least 90 days.
        var interview = matter.Schedule(
            Attempts == 0
            ? Values.N400_Interview
            : Values.N400_Reexamination,
            8, [matter.Client, officer],
            optional: OptionalPeople(matter),
            notBefore: filing.TillDate.AddDays(Attempts == 0 ? 270 : 90));
        return Defer(matter, interview, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            var difficultyClass = 12 - (4 * Attempts);
            // The client's Intelligence is checked against the difficulty minus the attorney's
            // Intelligence modifier, with no proficiency; for example, on a retry with a +1
            // modifier the target is 8 - 1 = 7.
            if (matter.Firm.Dice.Check(matter.Client.Intelligence,
                + difficultyClass - matter.Firm.Dice.Modifier(attorney.Intelligence), 0) == true)
            {
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice,
                    Files.Notice_of_Naturalization_Passed, officer, interview);
                // A pass adds a version to Input_Application through "!", so that property must be
                // set before the interview succeeds.
                Input_Application!.AddVersion(Descriptions.naturalization_interview_area_of_concern_resolved,
                    officer, interview);
                return At(OnPassed, interview.TillDate);
            }
            else if (Attempts == 0)
            {
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice,
                    Files.Notice_of_Naturalization_Continued, officer, interview);
                // After a first failure, Attempts becomes 1 so the step's next invocation
                // schedules a re-examination at difficulty 8.
                Attempts = 1;
                return At(OnContinued, interview.TillDate);
            }
            else
            {
                matter.AddDocument(Folders.Correspondence, DocumentCategories.Notice,
                    Files.Notice_to_Deny_Naturalization, officer, interview);
                // A second failure schedules an N-336 hearing after the interview, lowers
                // satisfaction, and dates OnDenied at that hearing's end.
                var scheduled = matter.Schedule(
                    Values.N336_Hearing,
                    4, [attorney, matter.Client],
                    notBefore: interview.TillDate);
                matter.ClientSatisfaction--;
                return At(OnDenied, scheduled.TillDate);
            }
        });
    }
}

/// <summary>
/// Schedules the oath ceremony at least 30 days from now and files the certificate in client
/// documents. The variable is then reused for the notice of oath, so OnSworn is dated at the
/// notice's end.
/// </summary>
public class OathCeremonyStep : ScenarioStep
{
    public ScenarioStep? OnSworn { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var officer = matter.Assign(ContactRoles.Immigration_Officer);
        var oathCeremony = matter.Schedule(
            Values.Oath_Ceremony,
            4, [matter.Client, officer],
            optional: OptionalPeople(matter),
            notBefore: matter.Firm.Clock.Now.AddDays(30));
        matter.AddDocument(Folders.Client_Documents,
            DocumentCategories.Certificate,
            Files.Oath, officer, oathCeremony);
        oathCeremony = matter.Schedule(
            Values.Notice_of_Oath,
            2, [attorney, matter.Client],
            notBefore: oathCeremony.TillDate);
        matter.ClientSatisfaction++;
        return At(OnSworn, oathCeremony.TillDate);
    }
}

/// <summary>
/// Starts removal proceedings from an officer's email to the attorney, which carries the NTA
/// document. A change of venue and the paralegal's NTA filing follow in sequence.
/// </summary>
public class NoticeToAppearStep : ScenarioStep
{
    public ScenarioStep? OnAppeared { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var officer = matter.Assign(ContactRoles.Immigration_Officer);
        var reply = matter.ReceiveEmail(officer, attorney,
            Subjects.Notice_to_Appear);
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Notice,
            Files.NTA, officer, reply);
        var hearingRequest = matter.Schedule(
            Values.Change_of_Venue,
            6, [attorney, matter.Client],
            notBefore: reply.TillDate);
        var notice = matter.Schedule(
            Values.NTA_Filing,
            2, [paralegal],
            notBefore: hearingRequest.TillDate);
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading,
            Files.NTA_Filing, attorney, notice);
        // The NTA filing activity becomes the matter's Filing before moving on.
        matter.Filing = notice;
        return At(OnAppeared, notice.TillDate);
    }
}

/// <summary>
/// Holds a bond redetermination hearing at least 7 days from now. The result is decided immediately
/// in Invoke, not through Defer: the attorney's Charisma is checked against 12 with proficiency.
/// </summary>
public class ImmigrationBondStep : ScenarioStep
{
    public ScenarioStep? OnReleased { get; set; }
    public ScenarioStep? OnDetained { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var officer = matter.RoleAssignments[ContactRoles.Immigration_Officer];
        var judge = matter.Assign(ContactRoles.Judge);
        var hearing = matter.Schedule(
            Values.Immigration_Bond_Redetermination,
            6, [attorney, matter.Client, officer, judge],
            optional: OptionalPeople(matter),
            notBefore: matter.Firm.Clock.Now.AddDays(7));
        if (matter.Firm.Dice.Check(attorney.Charisma, 12,
            attorney.Proficiency(matter.PracticeArea)))
        {
            matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                Files.Notice_of_Bond_Release, judge, hearing);
            // Both outcomes continue at the hearing's end; only detention lowers client
            // satisfaction.
            return At(OnReleased, hearing.TillDate);
        }
        else
        {
            matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                Files.Notice_of_Detention, judge, hearing);
            matter.ClientSatisfaction--;
                return At(OnDetained, hearing.TillDate);
        }
    }
}

/// <summary>
/// Schedules a master calendar hearing at least 21 days out. OptionalPeople is not passed here, so
/// only the four required people are listed.
/// </summary>
public class MasterCalendarStep : ScenarioStep
{
    public ScenarioStep? OnPresent { get; set; }
    public ScenarioStep? OnAbsent { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var officer = matter.RoleAssignments[ContactRoles.Immigration_Officer];
        var judge = matter.Assign(ContactRoles.Judge);
        var hearing = matter.Schedule(
            Values.Immigration_Master_Calendar_Hearing,
            5, [attorney, matter.Client, officer, judge],
            notBefore: matter.Firm.Clock.Now.AddDays(21));
        return Defer(matter, hearing, () =>
        {
            // The client's Constitution is checked against 8 with no proficiency to decide
            // attendance; failure records an order, lowers satisfaction and goes to OnAbsent.
            if (!matter.Firm.Dice.Check(matter.Client.Constitution, 8, 0))
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                    Files.Master_Calendar_Order, judge, hearing);
                matter.ClientSatisfaction--;
                return At(OnAbsent, hearing.TillDate);
            }
            else
            {
                // When the client is present, the attorney files the hearing record and the step
                // continues to OnPresent.
                matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading,
                    Files.Master_Calendar_Hearing, attorney, hearing);
                return At(OnPresent, hearing.TillDate);
            }
        });
    }
}

/// <summary>
/// Prepares and holds the individual merits hearing, decided in the Defer callback for that
/// hearing.
/// </summary>
public class IndividualHearingStep : ScenarioStep
{
    public ScenarioStep? OnGranted { get; set; }
    public ScenarioStep? OnRemoved { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var officer = matter.RoleAssignments[ContactRoles.Immigration_Officer];
        var judge = matter.Assign(ContactRoles.Judge);
        var filing = matter.Schedule(Values.Individual_Hearing_Preparation,
            20, [attorney]);
        // The merits hearing starts at least 365 days after the 20-unit preparation ends.
        var hearing = matter.Schedule(
            Values.Individual_Merits_Hearing,
            25, [attorney, matter.Client, officer, judge],
            optional: OptionalPeople(matter),
            notBefore: filing.TillDate.AddDays(365));
        return Defer(matter, hearing, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // Uses the attorney's Intelligence against 12 plus the officer's Intelligence
            // modifier, one point below the appeal step's 13.
            var granted = matter.Firm.Dice.Check(attorney.Intelligence,
                12 + matter.Firm.Dice.Modifier(officer.Intelligence),
                attorney.Proficiency(matter.PracticeArea));
            // Files the same granting or dismissing order documents as the appeal step, chosen by
            // the outcome.
            matter.AddDocument(Folders.Orders, DocumentCategories.Order,
                granted ? Files.Order_Granting_Appeal : Files.Order_Dismissing_Appeal,
                judge, hearing);
            // Only a grant changes satisfaction; a removal leaves it unchanged, unlike the appeal
            // step's dismissal branch.
            if (granted)
            {
                matter.ClientSatisfaction++;
            }
            return At(granted ? OnGranted : OnRemoved,
                hearing.TillDate);
        });
    }
}
