/*
 * Criminal-defense scenario steps that each schedule events on a Matter, add pleadings and orders,
 * and pick the next step from a dice check. Each Invoke looks up people from RoleAssignments or
 * assigns a judge or accountant, then chains Schedule calls so each event's TillDate becomes the
 * next one's date. Outcomes are resolved inside a callback passed to Defer. That callback adjusts
 * ClientSatisfaction and returns At with the chosen next step and the date the path resumes.
 * RestitutionStep passes a flag to PleaNegotiationStep through Hand.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// Expungement petition: the State responds to the filing, a hearing is set 21 days after the
/// filing, and the attorney's Charisma check decides the order.
/// </summary>
public class ExpungementHearingStep : ScenarioStep
{
    public ScenarioStep? OnGranted { get; set; }
    public ScenarioStep? OnDenied { get; set; }
    
    public override ScenarioStepResult Invoke(Matter matter)
    {
        // Attorney and prosecutor must already be in RoleAssignments; only the judge is assigned
        // here.
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
        var judge = matter.Assign(ContactRoles.Judge);
        var fileDate = matter.Schedule("Court Date: Expungement Petition Filing", 5, [prosecutor]);
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, "State's Response to Expungement Petition", prosecutor, fileDate);
        var hearing = matter.Schedule("Court Date: Expungement Hearing", 8, [attorney, matter.Client, prosecutor, judge], OptionalPeople(matter), fileDate.TillDate.AddDays(21));

        return Defer(matter, hearing, () =>
        {
            // The attorney is read again inside the callback, so it uses whoever holds the role
            // when the hearing resolves. The prosecutor and judge stay the ones captured at
            // scheduling.
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The base difficulty of 9 is shifted by the prosecutor's Charisma modifier, and the
            // attorney's proficiency in the matter's practice area is passed as the bonus.
            var granted = matter.Firm.Dice.Check(attorney.Charisma, 9 + matter.Firm.Dice.Modifier(prosecutor.Charisma), attorney.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, granted ? "Order Granting Expungement" : "Order Denying Expungement", judge, hearing);
            
            if (granted)
                matter.ClientSatisfaction++;
            else
                matter.ClientSatisfaction--;
            
            // OnGranted or OnDenied may be null; either way the path resumes at the hearing's
            // TillDate.
            return At(granted ? OnGranted : OnDenied, hearing.TillDate);
        });
    }
}

/// <summary>
/// Grand jury review that ends in an indictment or a no bill. The outcome depends only on the
/// prosecutor, not on the defense attorney.
/// </summary>
public class IndictmentStep : ScenarioStep
{
    public ScenarioStep? OnIndicted { get; set; }
    public ScenarioStep? OnNoBilled { get; set; }
    
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];

        // The grand jury meets 21 days after the firm clock's current time, with only the
        // prosecutor required.
        var grandJury = matter.Schedule("Grand Jury Meeting", 15, [prosecutor], null, matter.Firm.Clock.Now.AddDays(21));
        return Defer(matter, grandJury, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // Prosecutor Intelligence is checked against a fixed 6 with no bonus; success means
            // the client is indicted.
            var indicted = matter.Firm.Dice.Check(prosecutor.Intelligence, 6, 0);

            if (indicted)
            {
                matter.AddDocument(Folders.Pleadings, DocumentCategories.Pleading, "Indictment", prosecutor, grandJury);
                // After an indictment, counsel appears right after the grand jury, and OnIndicted
                // resumes once that appearance ends.
                var counselAppearance = matter.Schedule("Appearance of Counsel", 5, [attorney, matter.Client], null, grandJury.TillDate);
                return At(OnIndicted, counselAppearance.TillDate);
            }
            else
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "No Bill", prosecutor, grandJury);
                // A no bill still schedules a client contact and raises satisfaction, and the next
                // step waits for that event to end.
                var miscommunication = matter.Schedule("Miscommunication", 3, [attorney, matter.Client], null, grandJury.TillDate);
                matter.ClientSatisfaction++;
                return At(OnNoBilled, miscommunication.TillDate);
            }
        });
    }
}

/// <summary>
/// Plea hearing whose timing and outcome depend on custody status and on the judge.
/// </summary>
public class PleaHearingStep : ScenarioStep
{
    public ScenarioStep? OnAccepted { get; set; }
    public ScenarioStep? OnRejected { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
        var judge = matter.Assign(ContactRoles.Judge);
        // Restitution is null when the field or its Amount is missing, and the hearing title then
        // has no restitution suffix.
        var restitution = matter.Field("Restitution")?.Amount;
        // Only the exact text "FJC/Detained" counts as detained; any other text or a missing field
        // means not detained.
        var detained = matter.Field("Custody/Bail")?.Text == "FJC/Detained";

        // A detained client waits 28 days instead of 14. For example, an Amount of 750 adds ",
        // including" plus the amount in two-decimal currency format to the title.
        var pleaHearing = matter.Schedule($"Plea Hearing{(restitution is decimal amount ? $", including {amount:C2} in restitution" : "")}", 5, [attorney, matter.Client, judge, prosecutor], null, matter.Firm.Clock.Now.AddDays(detained ? 28 : 14));

        return Defer(matter, pleaHearing, () =>
        {
            // Continuances starts at 0 here, so only a detained client gets at most one
            // continuance, and only after failing a Constitution check against 12. Later runs skip
            // this branch because the counter is no longer 0.
            if (Continuances == 0 && detained && !matter.Firm.Dice.Check(matter.Client.Constitution, 12, 0))
            {
                Continuances++;
                var anotherHearing = matter.Schedule("Court Date", 2, [attorney], null, pleaHearing.TillDate.AddDays(14));
                // Returning this re-enters the same step, so Invoke runs again and schedules a
                // fresh plea hearing after the continued court date.
                return At(this, anotherHearing.TillDate);
            }
            else if (!matter.Firm.Dice.Check(judge.Wisdom, 5, 0))
            {
                matter.ClientSatisfaction--;
                return At(OnRejected, pleaHearing.TillDate);
            }
            else
            {
                var attorney = matter.RoleAssignments[StaffRoles.Attorney];
                var counselAppearance = matter.Schedule("Appearance of Counsel", 3, [attorney, matter.Client], null, pleaHearing.TillDate);
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Plea Accepted", judge, pleaHearing);
                return At(OnAccepted, counselAppearance.TillDate);
            }
        });
    }
}

/// <summary>
/// Negotiates a plea with the prosecutor, then lets the client accept or reject the offer. This
/// takes two nested Defer callbacks.
/// </summary>
public class PleaNegotiationStep : ScenarioStep
{
    /// <summary>
    /// Base difficulty of the attorney's negotiation check before the prosecutor modifier and the
    /// restitution discount are applied.
    /// </summary>
    public int Difficulty { get; init; } = 10;
    public string Charge { get; init; } = "Theft of Property Under $2,500";
    /// <summary>
    /// Set by RestitutionStep through Hand when restitution is paid; lowers the negotiation
    /// difficulty by 4.
    /// </summary>
    public bool Input_RestitutionPaid { get; set; }
    public ScenarioStep? OnPleaAgreement { get; set; }
    public ScenarioStep? OnNoAgreement { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];

        var call = matter.Schedule("Client Meeting", 5, [attorney, matter.Client]);
        // The negotiation happens three days after the client meeting ends.
        var talks = matter.Schedule("Plea Negotiation", 5, [attorney, prosecutor], null, call.TillDate.AddDays(3));
        return Defer(matter, talks, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // Example: Difficulty 10, a prosecutor modifier of +2 and restitution paid gives 10 +
            // 2 - 4 = 8.
            var modifier = Difficulty + matter.Firm.Dice.Modifier(prosecutor.Charisma) - (Input_RestitutionPaid ? 4 : 0);
            var good = matter.Firm.Dice.Check(attorney.Charisma, modifier, attorney.Proficiency(matter.PracticeArea));

            // A failed negotiation goes straight to OnNoAgreement without tagging custody or
            // restitution.
            if (!good)
                return At(OnNoAgreement, talks.TillDate);

            var confinement = matter.Firm.Dice.Roll(18);
            // Restitution is 250 times an eight-sided roll; a roll of 3 gives 750.
            var restitution = 250m * matter.Firm.Dice.Roll(8);
            // These tags record the offer's confinement and restitution terms against the
            // negotiation event.
            matter.Tag("Custody/Bail", confinement, "Confinement in Prison", talks);
            matter.Tag("Restitution", restitution, talks);
            var offerExtended = matter.Schedule("Plea Offer Extended", 5, [attorney, matter.Client], null, talks.TillDate);
            return Defer(matter, offerExtended, () =>
            {
                // Longer confinement makes acceptance harder through integer division. Confinement
                // 17 gives 8 + 17/6 = 8 + 2 = 10, and confinement 5 adds nothing.
                if (!matter.Firm.Dice.Check(matter.Client.Wisdom, 8 + confinement / 6, 0))
                {
                    matter.Tag("Plea", "Rejected", offerExtended);
                    return At(OnNoAgreement, offerExtended.TillDate);
                }

                var attorney = matter.RoleAssignments[StaffRoles.Attorney];
                // With the default Charge the agreement document is titled "Not Guilty"; any other
                // charge yields "Plea Agreement: " followed by the charge.
                var pleaAgreement = Charge == "Theft of Property Under $2,500" ? "Not Guilty" : $"Plea Agreement: {Charge}";
                matter.AddDocument(Folders.Agreements, DocumentCategories.Agreement, pleaAgreement, prosecutor, offerExtended);
                matter.Tag("Plea", "Accepted", offerExtended);
                matter.ClientSatisfaction++;
                var counselAppearance = matter.Schedule("Appearance of Counsel", 2, [attorney, matter.Client], null, offerExtended.TillDate);
                return At(OnPleaAgreement, counselAppearance.TillDate);
            });
        });
    }
}

/// <summary>
/// Probation violation reported by the officer after a phone tip, with no dice check and a single
/// outcome.
/// </summary>
public class ViolationReportStep : ScenarioStep
{
    public ScenarioStep? OnFiled { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var probationOfficer = matter.RoleAssignments[ContactRoles.Probation_Officer];
        var tipReceived = matter.Schedule("Phone Tip", 6, [probationOfficer]);
        var report = matter.AddDocument(Folders.Pleadings, DocumentCategories.Report, "Filed Probation/Parole Violation Report", probationOfficer, tipReceived);
        var announcement = matter.Schedule("Filed Notice", 4, [attorney, matter.Client], null, tipReceived.TillDate);
        // The report's "Filed" version is attributed to the attorney and tied to the notice event,
        // not to the tip.
        report.AddVersion("Filed", attorney, announcement);
        return At(OnFiled, announcement.TillDate);
    }
}

/// <summary>
/// Revocation hearing where the attorney argues against the probation officer rather than the
/// prosecutor.
/// </summary>
public class RevocationHearingStep : ScenarioStep
{
    public ScenarioStep? OnContinued { get; set; }
    public ScenarioStep? OnRevoked { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
        var officer = matter.RoleAssignments[ContactRoles.Probation_Officer];
        var judge = matter.Assign(ContactRoles.Judge);
        var fileDate = matter.Schedule("Court Date: Revocation Petition Filing", 8, [attorney]);
        var others = OptionalPeople(matter);
        // The hearing is set 14 days after the filing; prosecutor, officer and judge are all
        // required.
        var hearing = matter.Schedule("Court Date: Revocation Hearing", 10, [attorney, matter.Client, prosecutor, officer, judge], others, fileDate.TillDate.AddDays(14));
        return Defer(matter, hearing, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The base difficulty of 11 is shifted by the probation officer's Charisma modifier;
            // success continues probation.
            var continued = matter.Firm.Dice.Check(attorney.Charisma, 11 + matter.Firm.Dice.Modifier(officer.Charisma), attorney.Proficiency(matter.PracticeArea));
            matter.AddDocument(Folders.Orders, DocumentCategories.Order, continued ? "Order Continuing Probation" : "Order Revoking Probation", judge, hearing);

            if (continued)
                matter.ClientSatisfaction++;
            else
                matter.ClientSatisfaction--;

            return At(continued ? OnContinued : OnRevoked, hearing.TillDate);
        });
    }
}

/// <summary>
/// Protective order hearing seven days out. A successful defense check means the order is denied.
/// </summary>
public class ProtectiveOrderStep : ScenarioStep
{
    public ScenarioStep? OnEntered { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var victim = matter.RoleAssignments[ContactRoles.Complaining_Witness];
        var judge = matter.Assign(ContactRoles.Judge);
        var others = OptionalPeople(matter);
        var hearing = matter.Schedule("Court Date: Protective Order Hearing", 5, [attorney, matter.Client, victim, judge], others, matter.Firm.Clock.Now.AddDays(7));
        return Defer(matter, hearing, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            
            // The difficulty is 14 shifted by the complaining witness's Charisma modifier. Passing
            // favors the client, so the order is denied and satisfaction rises.
            if (matter.Firm.Dice.Check(attorney.Charisma, 14 + matter.Firm.Dice.Modifier(victim.Charisma), attorney.Proficiency(matter.PracticeArea)))
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Order Denying Protective Order", judge, hearing);
                matter.ClientSatisfaction++;
                return At(OnDenied, hearing.TillDate);
            }
            else
            {
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Protective Order Entered", judge, hearing);
                matter.ClientSatisfaction--;
                return At(OnEntered, hearing.TillDate);
            }
        });
    }
}

/// <summary>
/// Court-ordered restitution accounting, followed by the client's decision whether to pay.
/// </summary>
public class RestitutionStep : ScenarioStep
{
    public ScenarioStep? OnPaid { get; set; }
    public ScenarioStep? OnUnpaid { get; set; }
    
    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        // An accountant is assigned for this matter and prepares the accounting together with the
        // paralegal.
        var accountant = matter.Assign(ContactRoles.Accountant);
        var fileDate = matter.Schedule("Court Notice: Petition for Restitution", 15, [accountant, paralegal]);
        matter.AddDocument(Folders.Discovery, DocumentCategories.Financial_Record, "Court Ordered Accounting of Restitution", accountant, fileDate);
        var meeting = matter.Schedule("Meet with Client", 5, [attorney, matter.Client], OptionalPeople(matter), fileDate.TillDate);

        return Defer(matter, meeting, () =>
        {
            // Client Wisdom against a fixed 10 decides payment; on failure nothing is recorded and
            // the path moves to OnUnpaid when the meeting ends.
            if (matter.Firm.Dice.Check(matter.Client.Wisdom, 10, 0))
            {
                var payFull = matter.Schedule("Deposit in Trust Account", 3, [matter.Client, paralegal], null, meeting.TillDate);
                matter.AddDocument(Folders.Agreements, DocumentCategories.Financial_Record, "Restitution Paid", matter.Client, payFull);
                // Hand is given a setter for Input_RestitutionPaid along with OnPaid, which turns
                // on the 4-point discount in PleaNegotiationStep's difficulty.
                ScenarioStep.Hand<PleaNegotiationStep>(step => step.Input_RestitutionPaid = true, OnPaid!);
                return At(OnPaid, payFull.TillDate);
            }
            return At(OnUnpaid, meeting.TillDate);
        });
    }
}

/// <summary>
/// Motion to suppress evidence, argued on Intelligence against the prosecutor.
/// </summary>
public class SuppressionMotionStep : ScenarioStep
{
    public ScenarioStep? OnGranted { get; set; }
    public ScenarioStep? OnDenied { get; set; }

    public override ScenarioStepResult Invoke(Matter matter)
    {
        var attorney = matter.RoleAssignments[StaffRoles.Attorney];
        var paralegal = matter.RoleAssignments[StaffRoles.Paralegal];
        var prosecutor = matter.RoleAssignments[ContactRoles.Prosecutor];
        var judge = matter.Assign(ContactRoles.Judge);

        var fileDate = matter.Schedule("Court Date: Criminal Motion to Suppress", 20, [attorney]);
        // Service on the State happens after the filing, and the hearing follows 21 days after
        // service.
        var serveNotice = matter.Schedule("Service on State", 2, [paralegal], null, fileDate.TillDate);
        var hearing = matter.Schedule("Court Date: Suppression Hearing", 15, [attorney, matter.Client, judge, prosecutor], OptionalPeople(matter), serveNotice.TillDate.AddDays(21));
        // The motion document is tied to the filing event even though it is added after the
        // hearing is scheduled.
        matter.AddDocument(Folders.Pleadings, DocumentCategories.Motions, "Criminal Motion to Suppress", attorney, fileDate);
        
        return Defer(matter, hearing, () =>
        {
            var attorney = matter.RoleAssignments[StaffRoles.Attorney];
            // The difficulty is 12 shifted by the prosecutor's Intelligence modifier. A denial
            // changes neither documents nor satisfaction.
            var granted = matter.Firm.Dice.Check(attorney.Intelligence, 12 + matter.Firm.Dice.Modifier(prosecutor.Intelligence), attorney.Proficiency(matter.PracticeArea));

            if (!granted)
                return At(OnDenied, hearing.TillDate);
            else
            {
                var counselAppearance = matter.Schedule("Appearance of Counsel", 3, [attorney, matter.Client], null, hearing.TillDate);
                matter.AddDocument(Folders.Orders, DocumentCategories.Order, "Order Granting Suppression of Evidence", judge, hearing);
                matter.ClientSatisfaction++;
                return At(OnGranted, counselAppearance.TillDate);
            }
        });
    }
}
