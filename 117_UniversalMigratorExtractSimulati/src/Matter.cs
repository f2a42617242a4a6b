/*
 * Models one simulated legal matter for the firm simulation. Dated calendar events for engagement,
 * filing, stop, withdrawal and closing drive the derived Status and the Impression score. The
 * matter also holds its role assignments, document tree, emails, notes, custom fields and trust
 * money. Most changes that can move the matter's next wake-up call Firm.NoteIdleStep(this), and
 * IdleStepAt works out that time from closure, stop status, a pending resume action, booked work
 * and the earliest scheduled scenario step. Emails are filed in two phases: FileEmail records the
 * message with pending documents, and DeliverMail later turns those into attachment copies.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

public class Matter : IMatterFile
{
    DateTime IMatterFile.Now => Firm.Clock.Now;
    IClientMatters IMatterFile.Client => Client;
    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException when no attorney is assigned, and the
    /// cast throws if the assignee is not Staff.
    /// </summary>
    INamedPerson IMatterFile.Attorney => (Staff)RoleAssignments[StaffRoles.Attorney];
    public required PracticeArea PracticeArea { get; init; }
    public Staff? OriginatingAttorney { get; set; }
    /// <summary>
    /// Set only by Give, the first time a Judge is assigned, and never cleared afterwards.
    /// </summary>
    public string? CourtCaseNumber { get; private set; }
    public long OpenOrder { get; set; }
    public DateTime? QueuedIdleStep { get; set; }
    /// <summary>
    /// Trust money held for this matter; Hold, Earn and Refund change it and apply the same change
    /// to Firm.Trust.
    /// </summary>
    public decimal Held { get; private set; }
    /// <summary>
    /// Incremented on every assignment in Give that actually changes a role's holder.
    /// </summary>
    public int RolesVersion { get; private set; }
    /// <summary>
    /// Count of booked work items not yet ended; a positive count parks the matter in IdleStepAt.
    /// </summary>
    public int OpenWork { get; private set; }

    /// <summary>
    /// While non-null, IdleStepAt returns the current time so the matter is picked up at once.
    /// </summary>
    public Action? WhenResumed { get; set; }
    CalendarEvent? _engagement;
    public CalendarEvent? Engagement
    {
        get => _engagement;
        set => _engagement = value;
    }
    CalendarEvent? _filing;
    public CalendarEvent? Filing
    {
        get => _filing;
        set
        {
            // Stored before the checks below so that Give, reached through Assign, tags the court
            // fields against this new filing event.
            _filing = value;
            if (value == null)
            {
                return;
            }
            // A judge is assigned only when no court number exists yet, the matter type lists
            // Judge as a required or optional role, and no judge is already in place.
            if (CourtCaseNumber == null && CanComeBeforeACourt() && !RoleAssignments.ContainsKey(ContactRoles.Judge))
            {
                Assign(ContactRoles.Judge);
            }
            // Uses the event-only Tag overload, so the field carries the event as its Work and no
            // value slot.
            Tag(CustomFieldDefinitionPacketNames.Filed_Date, value);
        }
    }

    CalendarEvent? _stopNotice;
    public CalendarEvent? StopNotice
    {
        get => _stopNotice;
        set
        {
            _stopNotice = value;
            if (value is not null)
            {
                Note("Work stopped by order of the court.", value);
            }
            // Called even when the value is cleared, because Status and IdleStepAt depend on
            // whether work is stopped.
            Firm.NoteIdleStep(this);
        }
    }

    CalendarEvent? _withdrawal;
    public CalendarEvent? WithdrawalDecision
    {
        get => _withdrawal;
        set
        {
            _withdrawal = value;
            if (value is not null)
            {
                Note("Withdrew by order of the court.", value);
            }
            Firm.NoteIdleStep(this);
        }
    }

    DateTime? _closedOn;
    /// <summary>
    /// All four dates are the TillDate of their event, so they are null until the event is set.
    /// </summary>
    public DateTime? OpenedOn => Engagement?.TillDate;
    public DateTime? FiledOn => Filing?.TillDate;
    public DateTime? WorkStoppedOn => StopNotice?.TillDate;
    public DateTime? WithdrawnOn => WithdrawalDecision?.TillDate;

    public DateTime? ClosedOn
    {
        get => _closedOn;
        set
        {
            _closedOn = value;
            Firm.NoteIdleStep(this);
        }
    }

    public int ClientSatisfaction { get; set; }

    public double Impression
    {
        get
        {
            // Outcome part: withdrawal scores 0.15, satisfaction of 1 or more scores 1, 0 scores
            // 0.65, -1 scores 0.25, and anything lower scores 0.
            double outcome = WithdrawalDecision != null
                ? 0.15
                : ClientSatisfaction >= 1
                    ? 1
                    : ClientSatisfaction == 0
                        ? 0.65
                        : ClientSatisfaction == -1
                            ? 0.25
                            : 0;
            // Fee transactions not yet on an invoice, summed with their sign flipped, are counted
            // as billed alongside invoice totals.
            decimal unbilledTime = Ledger.Transactions
                .Where(x => x.Type == TransactionType.Fee && x.Invoice == null)
                .Sum(x => -x.Amount);
            decimal billed = Invoices.Sum(x => x.Total) + unbilledTime;
            // With nothing billed the collection part is a neutral 0.5; otherwise it is paid-in
            // over billed, clamped to 0..1.
            double collected = billed <= 0 ? 0.5 : Math.Clamp((double)(Ledger.PaidIn / billed), 0, 1);
            // A matter not both opened and closed counts as 0 days, which gives a full time score.
            double actualDays = OpenedOn is DateTime opened && ClosedOn is DateTime closed ? (closed - opened).TotalDays : 0;
            int expected = Intake.MatterType.ExpectedDays;
            // Example: 45 days against 30 expected gives 1 - 15/30 = 0.5. When expected is 0 and
            // any days passed, the division yields infinity and Max floors the score at 0.
            double timeScore = actualDays <= expected ? 1 : Math.Max(0, 1 - (actualDays - expected) / expected);
            // Example: satisfaction 0 (0.65), 800 paid of 1000 billed (0.8), and time score 0.5
            // give 0.26 + 0.32 + 0.1 = 0.68, which passes the 0.55 WentWell threshold.
            return outcome * 0.4 + collected * 0.4 + timeScore * 0.2;
        }
    }

    public bool WentWell => Impression >= 0.55;

    public MatterStatus Status
    {
        get
        {
            // A matter never opened is in Intake, or Declined once it has a closing date.
            if (OpenedOn is null)
            {
                return ClosedOn is null ? MatterStatus.Intake : MatterStatus.Declined;
            }
            // Check order sets precedence: withdrawn beats closed, and closed beats stopped.
            if (WithdrawnOn is not null)
            {
                return MatterStatus.Withdrawn;
            }
            if (ClosedOn is not null)
            {
                return MatterStatus.Closed;
            }
            if (WorkStoppedOn is not null)
            {
                return MatterStatus.Stopped;
            }
            return MatterStatus.Open;
        }
    }

    public bool HasWorkInProgress => OpenWork > 0;

    /// <summary>
    /// Only the 0-to-1 transition notifies the firm, since that is when IdleStepAt switches to
    /// parking the matter.
    /// </summary>
    public void WorkBooked()
    {
        OpenWork++;
        if (OpenWork == 1)
        {
            Firm.NoteIdleStep(this);
        }
    }

    public void WorkEnded()
    {
        OpenWork--;
        // Only reaching zero notifies, because that is when the scheduled steps become relevant
        // again.
        if (OpenWork == 0)
        {
            Firm.NoteIdleStep(this);
        }
    }

    public void AddStep(ScenarioStepResult result)
    {
        Upcoming.Add(result);
        Firm.NoteIdleStep(this);
    }

    public void RemoveStep(ScenarioStepResult result)
    {
        Upcoming.Remove(result);
        Firm.NoteIdleStep(this);
    }

    /// <summary>
    /// Returns when the firm should next act on this matter, with DateTime.MaxValue meaning never.
    /// </summary>
    public DateTime IdleStepAt()
    {
        if (ClosedOn is not null || Status == MatterStatus.Stopped)
        {
            // Closed or stopped matters are never woken, even if WhenResumed is set.
            return DateTime.MaxValue;
        }
        if (WhenResumed != null)
        {
            return Firm.Clock.Now;
        }
        if (OpenWork > 0)
        {
            // While work is booked the matter waits; WorkEnded re-notifies once the count reaches
            // zero.
            return DateTime.MaxValue;
        }
        DateTime when = DateTime.MaxValue;
        bool anyStep = false;
        // Takes the earliest NextStep_At among results that still have a next step; results
        // without one are ignored.
        foreach (ScenarioStepResult x in Upcoming)
        {
            if (x.NextStep is null)
            {
                continue;
            }
            anyStep = true;
            if (x.NextStep_At < when)
            {
                when = x.NextStep_At;
            }
        }
        // With no pending step the matter is due now. Example: steps at 10:00 and 09:00 give
        // 09:00, and none gives Clock.Now.
        return anyStep ? when : Firm.Clock.Now;
    }

    public IEnumerable<TimeEntry> UnbilledTime => TimeEntries.Where(x => x.Invoice == null);
    public IEnumerable<Expense> UnbilledExpenses => Expenses.Where(x => x.Invoice == null);

    public IEnumerable<Invoice> Invoices => RootFolder.AllDocuments().OfType<Invoice>();
    public IEnumerable<Invoice> UnpaidInvoices => Invoices.Where(x => x.AmountDue > 0);

    /// <summary>
    /// Returns the existing holder of the role, or asks the firm for a person suited to the role
    /// and practice area and assigns them.
    /// </summary>
    public Person Assign(PersonRole role)
    {
        if (!RoleAssignments.TryGetValue(role, out Person? person))
        {
            person = Firm.PersonFor(role, PracticeArea);
            Give(role, person);
        }
        return person;
    }

    /// <summary>
    /// Keeps Staff.OpenFiles in step with assignments: a displaced staff member loses one, and the
    /// new one gains one.
    /// </summary>
    public void Give(PersonRole role, Person person)
    {
        if (RoleAssignments.TryGetValue(role, out Person? displaced))
        {
            if (displaced == person)
            {
                // Re-giving the same person changes nothing, so neither OpenFiles nor RolesVersion
                // moves.
                return;
            }
            if (displaced is Staff displacedStaff)
            {
                displacedStaff.OpenFiles--;
            }
        }
        RoleAssignments[role] = person;
        if (person is Staff staff)
        {
            staff.OpenFiles++;
        }
        ++RolesVersion;
        // The first judge assigned triggers the court number and court tags, all linked to the
        // current Filing event, which may be null.
        if (role == ContactRoles.Judge && CourtCaseNumber == null)
        {
            CourtCaseNumber = Firm.NextCourtNumber(this);
            Tag(CustomFieldDefinitionPacketNames.CourtCase_Number, CourtCaseNumber, Filing);
            Tag(CustomFieldDefinitionPacketNames.Court_Name, PracticeArea.Name + " Court", Filing);
            Tag(CustomFieldDefinitionPacketNames.Judge, person, Filing);
        }
    }

    public void RecordTrial(CalendarEvent trial)
    {
        Tag(CustomFieldDefinitionPacketNames.Trial_Date, trial);
    }

    public void RecordSettlement(CalendarEvent work, decimal? amount = null)
    {
        // The date field carries only the event; the amount is tagged separately when given.
        Tag(CustomFieldDefinitionPacketNames.Settlement_Date, work);
        if (amount != null)
        {
            Tag(CustomFieldDefinitionPacketNames.Settlement_Amount, amount.Value, work);
        }
    }

    public string Name { get; set; } = null!;
    public string Description { get; set; } = null!;
    public string MatterReferenceCode { get; set; } = null!;

    public DocumentFolder RootFolder { get; } = new DocumentFolder() { Name = string.Empty };
    public List<Communication> Communications { get; } = new List<Communication>();
    public List<Note> Notes { get; } = new List<Note>();
    public List<MatterTask> Tasks { get; } = new List<MatterTask>();

    public Dictionary<PersonRole, Person> RoleAssignments { get; } = new Dictionary<PersonRole, Person>();
    public List<Scenario> Scenarios { get; } = new List<Scenario>();
    public List<ScenarioStepResult> Upcoming { get; } = new List<ScenarioStepResult>();
    public List<CalendarEvent> Events { get; } = new List<CalendarEvent>();

    public required Firm Firm { get; init; }
    public required Intake Intake { get; init; }
    public required Client Client { get; init; }

    public List<TimeEntry> TimeEntries { get; } = new List<TimeEntry>();
    public List<Expense> Expenses { get; } = new List<Expense>();
    public Ledger Ledger { get; } = new Ledger();

    public List<CustomField> CustomFields { get; } = new List<CustomField>();
    readonly Dictionary<string, CustomField> _fields = new Dictionary<string, CustomField>();

    /// <summary>
    /// Run after Firm, Client, Intake and any OriginatingAttorney and staff roles are set, since
    /// RecordOpening tags those only if present at that moment.
    /// </summary>
    public void Identify()
    {
        MatterReferenceCode = Firm.ReferenceCodes.GenerateFor(this);
        Name = Client.LastName + " | " + Intake.MatterType.Name;
        Description = Client.FullName + "'s " + Intake.MatterType.Name + " matter.";
        RecordOpening();
    }

    void RecordOpening()
    {
        Tag(CustomFieldDefinitionPacketNames.FirstContacted_Date, Intake.ReceivedOn);
        Tag(CustomFieldDefinitionPacketNames.Intake_Date, Intake.ReceivedOn);
        Tag(CustomFieldDefinitionPacketNames.Intake_Type, Intake.MatterType.Name);
        // Drawn at random from the firm's dice, so it differs between runs unless the dice are
        // seeded alike.
        Tag(CustomFieldDefinitionPacketNames.Marketing_Source, MarketingSourceGenerator.Generate(Firm.Dice));
        // A referral takes precedence over a returning client; neither gives "Walk-In".
        string leadSource = Intake.ReferredBy != null
            ? "Referral"
            : Intake.IsReturning
                ? "Repeat"
                : "Walk-In";
        Tag(CustomFieldDefinitionPacketNames.Lead_Source, leadSource);
        if (Intake.ReferredBy is not null)
        {
            Client referredBy = Intake.ReferredBy;
            Tag(CustomFieldDefinitionPacketNames.Referral_Source, referredBy.FullName);
            Tag(CustomFieldDefinitionPacketNames.ReferredBy, referredBy);
        }
        Tag(CustomFieldDefinitionPacketNames.Client_ReferenceCode, Client.ReferenceCode);
        Tag(CustomFieldDefinitionPacketNames.File_Number, MatterReferenceCode);

        RecordClient();

        if (OriginatingAttorney is not null)
        {
            Tag(CustomFieldDefinitionPacketNames.OriginatingAttorney, OriginatingAttorney);
        }
        if (RoleAssignments.TryGetValue(StaffRoles.Attorney, out Person? attorney))
        {
            Tag(CustomFieldDefinitionPacketNames.ResponsibleAttorney, attorney);
        }
        if (RoleAssignments.TryGetValue(StaffRoles.Paralegal, out Person? paralegal))
        {
            Tag(CustomFieldDefinitionPacketNames.Paralegal, paralegal);
        }
    }

    void RecordClient()
    {
        Tag(CustomFieldDefinitionPacketNames.Birth_Date, Client.BornOn);
        Tag(CustomFieldDefinitionPacketNames.Gender, Client.Gender.ToString());
        Tag(CustomFieldDefinitionPacketNames.HairColor, Client.HairColor);
        Tag(CustomFieldDefinitionPacketNames.EyeColor, Client.EyeColor);
        Tag(CustomFieldDefinitionPacketNames.Height, (decimal)Client.Height, "cm");
        Tag(CustomFieldDefinitionPacketNames.Weight, (decimal)Client.Weight, "kg");
        Tag(CustomFieldDefinitionPacketNames.Ethnicity, Client.Ethnicity);
        Tag(CustomFieldDefinitionPacketNames.Language_Native, Client.NativeLanguage);
        Tag(CustomFieldDefinitionPacketNames.Birth_Country, Client.CountryOfBirth);
        Tag(CustomFieldDefinitionPacketNames.SocialSecurityNumber, Client.SocialSecurityNumber);
        // Empty strings are skipped so no blank fields are created; these checks assume the
        // strings are non-null.
        if (Client.DriversLicenseNumber.Length > 0)
        {
            Tag(CustomFieldDefinitionPacketNames.DriversLicense_Number, Client.DriversLicenseNumber);
        }
        if (Client.Education.Length > 0)
        {
            Tag(CustomFieldDefinitionPacketNames.Education_Highest, Client.Education);
        }
        if (Client.Occupation.Length > 0)
        {
            Tag(CustomFieldDefinitionPacketNames.Occupation, Client.Occupation);
        }
        if (Client.PassportNumber.Length > 0)
        {
            Tag(CustomFieldDefinitionPacketNames.Passport_Number, Client.PassportNumber);
        }
        // Job_Title is tagged only when the client has an employer and a non-empty occupation.
        if (Client.Employer is { } employer)
        {
            Tag(CustomFieldDefinitionPacketNames.Employer, employer.Name);
            if (Client.Occupation.Length > 0)
            {
                Tag(CustomFieldDefinitionPacketNames.Job_Title, Client.Occupation);
            }
        }
    }

    /// <summary>
    /// True when the matter type lists Judge as either a required or an optional contact role.
    /// </summary>
    bool CanComeBeforeACourt()
    {
        MatterType type = Intake.MatterType;
        return type.RequiredContactRoles.Contains(ContactRoles.Judge)
            || type.OptionalContactRoles.Contains(ContactRoles.Judge);
    }

    /// <summary>
    /// Decrements OpenFiles for every staff assignee but leaves RoleAssignments intact, so a later
    /// Give would decrement the displaced person again.
    /// </summary>
    public void ReleaseStaff()
    {
        foreach (Person person in RoleAssignments.Values)
        {
            if (person is Staff staff)
            {
                staff.OpenFiles--;
            }
        }
    }

    /// <summary>
    /// Replaces all pending steps with the new scenario's entry step, due now; AddStep notifies the
    /// firm.
    /// </summary>
    public void Divert(Scenario scenario)
    {
        Scenarios.Add(scenario);
        Upcoming.Clear();
        AddStep(new ScenarioStepResult()
        {
            NextStep = scenario.Entry,
            NextStep_At = Firm.Clock.Now,
        });
    }

    public CalendarEvent Schedule(string name, int tenths, List<Person> required, List<Person>? optional = null, DateTime? notBefore = null)
    {
        // The work variant is derived from the name, and the matter is passed so the firm can link
        // the event to it.
        return Firm.Schedule(ScenarioText.WorkVariant(name), name, tenths, required, optional, notBefore, this);
    }

    /// <summary>
    /// Marks the failed attempt, then schedules a retry no earlier than the attempt's end plus
    /// daysLater. Optional attendees are not carried over.
    /// </summary>
    public CalendarEvent Redo(CalendarEvent attempt, string name, int tenths, List<Person> required,
        int daysLater = 1)
    {
        attempt.WentWell = false;
        return Schedule(name, tenths, required, notBefore: attempt.TillDate.AddDays(daysLater));
    }

    public DocumentFile AddDocument(DocumentFolder folder, DocumentCategory category, string name,
        Person author, CalendarEvent work, bool finalCopy = false, int? daysBeforeHandover = null)
    {
        // Maps the given folder into this matter's tree, creating missing folders by name, so
        // shared folder templates can be passed in.
        DocumentFolder section = Place(folder);
        DocumentFile file = new DocumentFile
        {
            Name = name,
            Extension = FileExtensions.Choose(author.Dice, category, author, name, finalCopy),
            AsWritten = name,
            Folder = section,
            Category = category,
            DaysBeforeHandover = daysBeforeHandover,
            Original = new DocumentVersion
            {
                Author = author,
                Work = work,
            },
        };
        section.Documents.Add(file);
        return file;
    }

    public void FileFinishedDrafts(CalendarEvent work)
    {
        // The list is snapshotted because AddDocument adds files to the folders being walked.
        foreach (DocumentFile file in RootFolder.AllDocuments().ToList())
        {
            switch (file.Extension)
            {
                case "doc":
                case "docx":
                    // Skips attachment copies, drafts that already have a final form, and the one
                    // named check image.
                    if (file.IsAttachment ||
                        file.FinalForm != null ||
                        file.AsWritten == "Original Settlement Check Image.jpg")
                    {
                        continue;
                    }
                    List<DocumentVersion> versions = file.Versions;
                    // Assumes every file has at least one version; only drafts whose latest
                    // version came from this work get a final copy.
                    var latest = versions[versions.Count - 1];
                    if (latest.Work != work)
                    {
                        continue;
                    }
                    DocumentFile final = AddDocument(file.Folder, file.Category,
                        file.Name + " (Final)", latest.Author, latest.Work, true, file.DaysBeforeHandover);
                    file.AttachFinalForm(final);
                    break;
            }
        }
    }

    /// <summary>
    /// Example: a template folder with no parent is matched by name under RootFolder, and created
    /// there if absent. Nested templates recurse parent-first, so the whole path is rebuilt.
    /// </summary>
    DocumentFolder Place(DocumentFolder section)
    {
        if (BelongsToThisMatter(section))
        {
            return section;
        }
        DocumentFolder parent = section.Parent == null ? RootFolder : Place(section.Parent);
        // Reusing a folder of the same name keeps repeated calls from creating duplicate folders.
        DocumentFolder existing = parent.Folders.Find(x => x.Name == section.Name);
        if (existing != null)
        {
            return existing;
        }
        var link = new DocumentFolder { Name = section.Name, Parent = parent };
        parent.Folders.Add(link);
        return link;
    }

    bool BelongsToThisMatter(DocumentFolder section)
    {
        // Walks up the parent chain; reaching RootFolder means the folder is already part of this
        // matter.
        for (DocumentFolder? folder = section; folder != null; folder = folder.Parent)
        {
            if (folder == RootFolder)
            {
                return true;
            }
        }
        return false;
    }

    public CalendarEvent SendEmail(Person from, Person to, string subject, int tenths = 1,
        DateTime? notBefore = null, DocumentFile? document = null, CalendarEvent? inReplyTo = null)
    {
        // Only the sender is booked, for the given tenths, defaulting to 1.
        CalendarEvent work = Schedule($"Sent email to {to}. Subject: {subject}", tenths, new List<Person>() { from }, notBefore: notBefore);
        return FileEmail(from, to, subject, work, document, null, inReplyTo);
    }

    public CalendarEvent ReceiveEmail(Person from, Person to, string subject, DateTime? notBefore = null,
        DocumentFile? document = null, CalendarEvent? inReplyTo = null,
        IReadOnlyList<DocumentFile>? documents = null)
    {
        // Only the recipient is booked, always for one tenth.
        CalendarEvent work = Schedule($"Received email from {from}. Subject: {subject}", 1, new List<Person>() { to }, notBefore: notBefore);
        return FileEmail(from, to, subject, work, document, documents, inReplyTo);
    }

    /// <summary>
    /// First throws if the email event was never filed on this matter; documents wait in Pending
    /// until DeliverMail.
    /// </summary>
    public void Enclose(CalendarEvent email, DocumentFile document)
    {
        PendingOf(email).Pending.Add(document);
    }

    public void Enclose(CalendarEvent email, IEnumerable<DocumentFile> documents)
    {
        PendingOf(email).Pending.AddRange(documents);
    }

    /// <summary>
    /// Returns nobody when mailing the client. Otherwise, the client is copied when documents are
    /// served, and a paralegal sender's assigned attorney is copied.
    /// </summary>
    List<Person> CopiedOn(Person from, Person to, bool serving)
    {
        var people = new List<Person>();
        if (to is Client)
        {
            return people;
        }
        if (serving && Client != from && Client != to)
        {
            people.Add(Client);
        }
        if (from is Staff staff)
        {
            PersonRole role = staff.Role;
            if (role == StaffRoles.Paralegal &&
                RoleAssignments.TryGetValue(StaffRoles.Attorney, out Person? attorney) &&
                attorney != from && attorney != to && !people.Contains(attorney))
            {
                people.Add(attorney);
            }
        }
        return people;
    }

    Communication PendingOf(CalendarEvent email)
    {
        return Communications.First(x => x.Work == email);
    }

    /// <summary>
    /// The Delivered flag makes repeat calls do nothing, and unknown work is ignored.
    /// </summary>
    public void DeliverMail(CalendarEvent work)
    {
        Communication? message = Communications.FirstOrDefault(x => x.Work == work);
        if (message == null || message.Delivered)
        {
            return;
        }
        message.Delivered = true;
        // Non-staff mail without documents needs no attachment folder; staff mail always
        // continues, because the firm logo is attached.
        if (message.Pending.Count == 0 && message.From is not Staff)
        {
            return;
        }
        // Finds the email document filed for this work and creates a new Attachments folder
        // beneath a folder named after it.
        DocumentFolder attachments = AttachmentsFor(RootFolder.AllDocuments()
            .First(file => file.Category == DocumentCategories.Email && file.Original.Work == work));
        foreach (DocumentFile document in message.Pending)
        {
            // Served may swap a Word draft for its final form before the copy is made.
            message.Documents.Add(CopyForEmail(Served(document, message), attachments));
        }
        message.Pending.Clear();
        if (message.From is Staff)
        {
            message.Documents.Add(CopyForEmail(Firm.Logo, attachments));
        }
    }

    CalendarEvent FileEmail(Person from, Person to, string subject, CalendarEvent work,
        DocumentFile? document, IReadOnlyList<DocumentFile>? documents, CalendarEvent? inReplyTo)
    {
        // A reply joins the thread of the email it answers, when that email is on this matter.
        Communication? thread = inReplyTo == null ? null : Communications.FirstOrDefault(x => x.Work == inReplyTo);
        string name = Communication.OnThread(subject, thread);
        AddDocument(Folders.Email, DocumentCategories.Email, name, from, work);
        bool serving = document != null || (documents != null && documents.Count > 0);
        // Only staff senders add copied recipients.
        List<Person> copiedOn = from is Staff ? CopiedOn(from, to, serving) : new List<Person>();
        var message = Communication.Write(this, from, new List<Person>() { to }, subject, work, thread, copiedOn);
        if (document != null)
        {
            message.Pending.Add(document);
        }
        if (documents != null)
        {
            message.Pending.AddRange(documents);
        }
        Communications.Add(message);
        return work;
    }

    /// <summary>
    /// Creates a folder named after the email beside it, with an Attachments child, on every call.
    /// </summary>
    static DocumentFolder AttachmentsFor(DocumentFile email)
    {
        var folder = new DocumentFolder { Name = email.Name, Parent = email.Folder };
        email.Folder.Folders.Add(folder);
        var container = new DocumentFolder { Name = "Attachments", Parent = folder };
        folder.Folders.Add(container);
        return container;
    }

    /// <summary>
    /// Only staff mail to someone other than a client promotes Word drafts to final form;
    /// everything else is sent as is.
    /// </summary>
    DocumentFile Served(DocumentFile source, Communication message)
    {
        if (message.From is not Staff || message.To.All(person => person is Client))
        {
            return source;
        }
        switch (source.Extension)
        {
            case "doc":
            case "docx":
                break;
            default:
                return source;
        }
        if (source.AsWritten == "Original Settlement Check Image.jpg")
        {
            return source;
        }
        // An existing final form is reused rather than creating another.
        if (source.FinalForm != null)
        {
            return source.FinalForm;
        }
        List<DocumentVersion> versions = source.Versions;
        var latest = versions[versions.Count - 1];
        // If the latest version's work has not finished by now, the draft itself is sent.
        if (latest.Work.TillDate > Firm.Clock.Now)
        {
            return source;
        }
        DocumentFile final = AddDocument(source.Folder, source.Category, source.Name + " (Final)",
            latest.Author, latest.Work, true, source.DaysBeforeHandover);
        source.AttachFinalForm(final);
        return final;
    }

    /// <summary>
    /// Files a copy marked as an attachment, which FileFinishedDrafts then skips. The copy's only
    /// version duplicates the source's latest version.
    /// </summary>
    static DocumentFile CopyForEmail(DocumentFile source, DocumentFolder folder)
    {
        List<DocumentVersion> versions = source.Versions;
        var latest = versions[versions.Count - 1];
        var file = new DocumentFile(source)
        {
            Name = source.Name,
            Extension = source.Extension,
            AsWritten = source.AsWritten,
            Folder = folder,
            IsAttachment = true,
            Original = new DocumentVersion
            {
                Number = latest.Number,
                Description = latest.Description,
                Author = latest.Author,
                Work = latest.Work,
            },
        };
        folder.Documents.Add(file);
        return file;
    }

    public CustomField? Field(string name)
    {
        // Returns null when no field of that name has been tagged.
        return _fields.GetValueOrDefault(name);
    }

    public CustomField Tag(string name, string text, CalendarEvent? work = null)
    {
        return Set(name, work, field => field.Text = text);
    }

    public CustomField Tag(string name, decimal amount, CalendarEvent? work = null)
    {
        return Set(name, work, field => field.Amount = amount);
    }

    public CustomField Tag(string name, decimal amount, string unit, CalendarEvent? work = null)
    {
        return Set(name, work, field =>
        {
            field.Amount = amount;
            field.Unit = unit;
        });
    }

    public CustomField Tag(string name, DateTime date, CalendarEvent? work = null)
    {
        return Set(name, work, field => field.Date = date);
    }

    public CustomField Tag(string name, Person person, CalendarEvent? work = null)
    {
        return Set(name, work, field => field.Person = person);
    }

    public CustomField Tag(string name, DocumentFile document, CalendarEvent? work = null)
    {
        return Set(name, work, field => field.Document = document);
    }

    public CustomField Tag(string name, CalendarEvent work)
    {
        return Set(name, work, _ => { });
    }

    /// <summary>
    /// Keeps one field per name. Every value slot is cleared before apply runs, so retagging with
    /// another type replaces the old value, and Work is always overwritten, even with null.
    /// </summary>
    CustomField Set(string name, CalendarEvent? work, Action<CustomField> apply)
    {
        if (!_fields.TryGetValue(name, out CustomField? field))
        {
            field = new CustomField
            {
                Matter = this,
                Name = name,
            };
            _fields[name] = field;
            CustomFields.Add(field);
        }
        field.Text = null;
        field.Amount = null;
        field.Unit = null;
        field.Date = null;
        field.Person = null;
        field.Document = null;
        field.Work = work;
        apply(field);
        return field;
    }

    public Note Note(string text, CalendarEvent? work = null)
    {
        var note = new Note
        {
            Matter = this,
            Author = Author(work),
            Text = text,
            Work = work,
            At = Firm.Clock.Now,
        };
        Notes.Add(note);
        return note;
    }

    /// <summary>
    /// Prefers the first staff member required on the work, then the assigned attorney, then any
    /// assigned staff, then the first working attorney at the firm, which throws if there is none.
    /// </summary>
    Staff Author(CalendarEvent? work)
    {
        if (work is not null)
        {
            foreach (Person person in work.RequiredPeople)
            {
                if (person is Staff staff)
                {
                    return staff;
                }
            }
        }
        if (RoleAssignments.GetValueOrDefault(StaffRoles.Attorney) is Staff attorney)
        {
            return attorney;
        }
        if (RoleAssignments.Values.OfType<Staff>().FirstOrDefault() is Staff assigned)
        {
            return assigned;
        }
        return Firm.Working(StaffRoles.Attorney).First();
    }

    public void Hold(decimal amount)
    {
        // Zero or negative amounts are ignored.
        if (amount <= 0)
        {
            return;
        }
        Held += amount;
        Firm.Trust += amount;
    }

    public void Earn(decimal amount)
    {
        // Capped by what is held. Example: with 300 held, earning 500 moves 300 from trust to
        // cash.
        decimal earned = Math.Min(amount, Held);
        if (earned <= 0)
        {
            return;
        }
        Held -= earned;
        Firm.Trust -= earned;
        Firm.Cash += earned;
    }

    public void Refund(decimal amount)
    {
        // Example: with 200 held, refunding 350 returns 200 from trust and spends the 150
        // shortfall from firm funds.
        decimal returned = Math.Min(amount, Held);
        Held -= returned;
        Firm.Trust -= returned;
        decimal shortfall = amount - returned;
        if (shortfall > 0)
        {
            Firm.Spend(shortfall);
        }
    }

    public void Charge(CalendarEvent work, string description, decimal unit, decimal rate)
    {
        // The first required person authors the wording; RequiredPeople must not be empty.
        Person author = work.RequiredPeople[0];
        TextVariant2 wording = ScenarioText.ProseVariant(description);
        // The expense is attached to the work event; nothing here adds it to the matter's Expenses
        // list.
        work.Expenses.Add(new Expense
        {
            Matter = this,
            Wording = wording,
            Description = ScenarioText.Line(wording, author.WritingStyle, author.Dice, description),
            Unit = unit,
            Rate = rate,
            Work = work,
        });
    }

    public Invoice Bill(Person author, CalendarEvent preparation, bool includeTime)
    {
        DocumentFolder section = Place(Folders.Billing);
        // Numbered from the current invoice count, so bills read #1, #2 and so on in creation
        // order.
        string name = "Bill #" + (Invoices.Count() + 1);
        var invoice = new Invoice
        {
            Name = name,
            Extension = FileExtensions.Pick(author.Dice, DocumentCategories.Invoice),
            AsWritten = name,
            Folder = section,
            Category = DocumentCategories.Invoice,
            Original = new DocumentVersion
            {
                Author = author,
                Work = preparation,
            },
            Matter = this,
            TimeEntries = includeTime ? UnbilledTime.ToList() : new List<TimeEntry>(),
            Expenses = UnbilledExpenses.ToList(),
        };
        // Linking entries to the invoice removes them from UnbilledTime and UnbilledExpenses, so
        // nothing is billed twice.
        foreach (TimeEntry item in invoice.TimeEntries)
        {
            item.Invoice = invoice;
        }
        foreach (Expense expense in invoice.Expenses)
        {
            expense.Invoice = invoice;
        }
        section.Documents.Add(invoice);
        Ledger.Post(preparation, TransactionType.Invoice, invoice.Total, invoice);
        // Issuing the bill draws up to its total from held trust money into firm cash.
        Earn(invoice.Total);
        return invoice;
    }

    /// <summary>
    /// A flat-fee bill with no time or expenses. It is posted as a Fee transaction linked to the
    /// invoice, and no trust money is drawn.
    /// </summary>
    public Invoice BillFee(Person author, CalendarEvent work, decimal amount)
    {
        DocumentFolder section = Place(Folders.Billing);
        string name = "Bill #" + (Invoices.Count() + 1);
        var invoice = new Invoice
        {
            Name = name,
            Extension = FileExtensions.Pick(author.Dice, DocumentCategories.Invoice),
            AsWritten = name,
            Folder = section,
            Category = DocumentCategories.Invoice,
            Original = new DocumentVersion
            {
                Author = author,
                Work = work,
            },
            Matter = this,
            Fee = amount,
            TimeEntries = Array.Empty<TimeEntry>(),
            Expenses = Array.Empty<Expense>(),
        };
        section.Documents.Add(invoice);
        Ledger.Post(work, TransactionType.Fee, amount, invoice);
        return invoice;
    }
}
