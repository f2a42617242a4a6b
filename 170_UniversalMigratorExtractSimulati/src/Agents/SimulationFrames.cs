using System.Globalization;
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.Agents;

/// <summary>
/// Writes the simulated firm's data as frames, one group at a time, in an
/// order that keeps every foreign key satisfied.
/// </summary>
internal static class SimulationFrames
{
    /// <summary>
    /// The matter stages, the practice areas, then every scheduled calendar
    /// event, the firm's first and each matter's after them.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> StaticData(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).StaticData();
    }

    /// <summary>
    /// The firm, its locations and its staff.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Users(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).UserFrames();
    }

    /// <summary>
    /// The contacts, the clients with their email addresses, phones and
    /// addresses, and their employers.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Contacts(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).ContactFrames();
    }

    /// <summary>
    /// The matters, their intakes, participants and custom fields.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Matters(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).MatterFrames();
    }

    /// <summary>
    /// Each matter's tasks.
    /// </summary>
    public static IEnumerable<object> Tasks(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).TaskFrames();
    }

    /// <summary>
    /// Each matter's document folders, the documents they hold, their
    /// categories and versions.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Documents(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).DocumentFrames();
    }

    /// <summary>
    /// Each matter's communications.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Communications(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).CommunicationFrames();
    }

    /// <summary>
    /// Each matter's notes.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Notes(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).NoteFrames();
    }

    /// <summary>
    /// Each matter's ledger: time entries, expenses, transactions with their
    /// payments and allocations, and invoices.
    /// </summary>
    /// <param name="Game">The firm.</param>
    /// <returns>The frames.</returns>
    public static IEnumerable<object> Financial(Game Game, TimeZoneInfo Zone)
    {
        return new Writer(Game, Zone).FinancialFrames();
    }

    /// <summary>
    /// The writer that walks the firm once for each group of frames.
    /// </summary>
    sealed class Writer
    {
        /// <summary>The game.</summary>
        readonly Game _game;

        /// <summary>The firm itself.</summary>
        readonly Firm _firm;

        /// <summary>The timezone every moment is read from.</summary>
        readonly TimeZoneInfo _zone;

        /// <summary>The generator of primary keys.</summary>
        readonly PrimaryKeyGenerator _keys;

        /// <summary>The custom field definition ids already written.</summary>
        readonly HashSet<string> _definitions = [];

        /// <summary>The document category ids already written.</summary>
        readonly HashSet<string> _categories = [];

        /// <summary>
        /// Takes the firm.
        /// </summary>
        /// <param name="Game">The game.</param>
        /// <param name="Zone">The timezone.</param>
        public Writer(Game Game, TimeZoneInfo Zone)
        {
            _game = Game;
            _firm = Game.Firm;
            _zone = Zone;
            _keys = Game.PrimaryKeys;
        }

        /// <summary>
        /// The stages, the practice areas, then every event.
        /// </summary>
        public IEnumerable<object> StaticData()
        {
            // Stages and practice areas come first, because matters point at both. Events are
            // written here, before the users, contacts and matters they name.
            foreach (Object Frame in Stages()) yield return Frame;
            foreach (Object Frame in PracticeAreas()) yield return Frame;
            // The firm's events are written before each matter's, so the firm-wide calendar comes
            // first in the frame order.
            foreach (CalendarEvent Event in _firm.Events)
                foreach (Object Frame in EventRecord(Event)) yield return Frame;
            foreach (Matter Matter in _firm.Matters)
                foreach (CalendarEvent Event in Matter.Events)
                    foreach (Object Frame in EventRecord(Event)) yield return Frame;
        }

        /// <summary>
        /// The firm, its locations and its staff.
        /// </summary>
        public IEnumerable<object> UserFrames()
        {
            foreach (Object Frame in FirmRecord()) yield return Frame;
            foreach (Object Frame in LocationRecords()) yield return Frame;
            // The staff come from every person the data names, not only from the firm's staff
            // list. Staff who appear only as an author or an assignee still get a user row, so
            // every reference to them resolves.
            foreach (Object Frame in Users(CollectPeople().OfType<Staff>())) yield return Frame;
        }

        /// <summary>
        /// The contacts, the clients, their employers, then the clients'
        /// email addresses, phones and addresses and the employers' websites.
        /// </summary>
        public IEnumerable<object> ContactFrames()
        {
            List<Person> People = CollectPeople();
            // Contacts, clients and employers each get their own rows. The OfType filters must
            // keep them disjoint, or one person would be written twice under two prefixes.
            foreach (Object Frame in Contacts(People.OfType<Contact>())) yield return Frame;
            List<Client> Clients = People.OfType<Client>().ToList();
            foreach (Object Frame in ClientsRecords(Clients)) yield return Frame;
            // Distinct uses the employer's own equality, so two clients sharing one employer yield
            // one business contact.
            List<Employer> Employers = Clients.Select(x => x.Employer).OfType<Employer>().Distinct().ToList();
            foreach (Object Frame in EmployersRecords(Employers)) yield return Frame;
            // The addresses come after every contact and employer row, because each one points
            // back at its owner.
            foreach (Object Frame in Addresses(Clients, Employers)) yield return Frame;
        }

        /// <summary>
        /// Each matter's frames.
        /// </summary>
        public IEnumerable<object> MatterFrames()
        {
            foreach (Matter Matter in _firm.Matters)
            {
                foreach (Object Frame in MatterRecord(Matter)) yield return Frame;
            }
        }

        /// <summary>
        /// Each matter's tasks.
        /// </summary>
        public IEnumerable<object> TaskFrames()
        {
            foreach (Matter Matter in _firm.Matters)
            {
                foreach (MatterTask Task in Matter.Tasks)
                    foreach (Object Frame in TaskRecord(Task)) yield return Frame;
            }
        }

        /// <summary>
        /// Each matter's document folders and the documents they hold.
        /// </summary>
        public IEnumerable<object> DocumentFrames()
        {
            foreach (Matter Matter in _firm.Matters)
                foreach (DocumentFolder Folder in Walk(Matter.RootFolder))
                    foreach (Object Frame in FolderRecord(Matter, Folder)) yield return Frame;
        }

        /// <summary>
        /// Each matter's communications.
        /// </summary>
        public IEnumerable<object> CommunicationFrames()
        {
            foreach (Matter Matter in _firm.Matters)
                foreach (Communication Communication in Matter.Communications)
                    foreach (Object Frame in CommunicationRecord(Communication)) yield return Frame;
        }

        /// <summary>
        /// Each matter's notes.
        /// </summary>
        public IEnumerable<object> NoteFrames()
        {
            foreach (Matter Matter in _firm.Matters)
            {
                foreach (Note Note in Matter.Notes)
                {
                    yield return Frame(new NotePacket
                    {
                        Id = Id(Note),
                        Subject = Note.Text,
                        Description = TextMember.FromText(Note.Text),
                        Date = At(Note.WrittenOn),
                        Parent = Parent(Matter),
                        Created = { At = At(Note.WrittenOn), By = Parent(Note.Author) },
                    });
                }
            }
        }

        /// <summary>
        /// Each matter's ledger: the time entries and expenses, the
        /// transactions with their payments and allocations, and the invoices.
        /// </summary>
        public IEnumerable<object> FinancialFrames()
        {
            foreach (Matter Matter in _firm.Matters)
            {
                foreach (TimeEntry Entry in Matter.TimeEntries)
                    yield return Frame(new TimeActivityPacket
                    {
                        Id = Id(Entry),
                        Subject = Entry.Description,
                        Date = At(Entry.Appointment.FromDate),
                        Duration = Entry.Appointment.TillDate - Entry.Appointment.FromDate,
                        HourlyRate = Entry.Staff.HourlyRate,
                        Total = { Override = Entry.Amount },
                        IsBillable = true,
                        Parent = Parent(Matter),
                        User = { Id = Id(Entry.Staff) },
                        ArInvoice = { Id = Entry.Invoice is null ? null! : Id(Entry.Invoice) },
                    });

                foreach (Expense Expense in Matter.Expenses)
                    yield return Frame(new ExpenseActivityPacket
                    {
                        Id = Id(Expense),
                        Subject = Expense.Description,
                        Description = Expense.Description,
                        Date = Scheduled(Expense.Work) ? At(Expense.Work.TillDate) : null,
                        Unit = { Count = Expense.Unit, Rate = Expense.Rate },
                        Total = { Override = Expense.Total },
                        IsBillable = true,
                        Parent = Parent(Matter),
                        ArInvoice = { Id = Expense.Invoice is null ? null! : Id(Expense.Invoice) },
                    });

                foreach (Transaction Transaction in Matter.Ledger.Transactions)
                {
                    yield return Frame(new GlTransactionPacket
                    {
                        Id = Id(Transaction),
                        Subject = Transaction.Type.ToString(),
                        Description = Transaction.Invoice is null
                            ? Money(Transaction.Amount)
                            : Transaction.Invoice.Name + " " + Money(Transaction.Amount),
                        ReferenceCode = Matter.MatterReferenceCode,
                        Date = Scheduled(Transaction.Work) ? At(Transaction.Date) : null,
                    });

                    // A payment writes a ledger row and a payment row under the same id. The
                    // allocations point at that id.
                    if (Transaction.Type is TransactionType.Payment)
                    {
                        yield return Frame(new ArPaymentPacket
                        {
                            Id = Id(Transaction),
                            Kind = "Manual",
                            Subject = Transaction.Work.Name,
                            Amount = Transaction.Amount,
                            ReferenceCode = Matter.MatterReferenceCode,
                            Date = Scheduled(Transaction.Work) ? At(Transaction.Date) : null,
                        });

                        // Each allocation ties part of the payment to one invoice.
                        foreach (PaymentAllocation Allocation in Transaction.PaymentAllocations)
                            yield return Frame(new ArPaymentAllocationPacket
                            {
                                Id = Id(Allocation),
                                Amount = Allocation.Amount,
                                ArInvoicePayment = { Id = Id(Transaction) },
                                ArInvoice = { Id = Id(Allocation.Invoice) },
                            });
                    }
                }

                // The invoices come from the matter's document tree, after every ledger row that
                // points at them.
                foreach (Invoice Invoice in Matter.RootFolder.AllDocuments().OfType<Invoice>())
                    foreach (Object Frame in InvoiceRecord(Matter, Invoice)) yield return Frame;
            }
        }

        /// <summary>
        /// The stages, one for each matter status.
        /// </summary>
        IEnumerable<object> Stages()
        {
            foreach (MatterStatus Stage in Enum.GetValues<MatterStatus>())
                yield return Frame(new MatterStagePacket
                {
                    Id = Id(Stage),
                    Subject = Stage.ToString(),
                });
        }

        /// <summary>
        /// The distinct practice areas of the firm's matter types, each with
        /// its hourly rate as its description.
        /// </summary>
        IEnumerable<object> PracticeAreas()
        {
            // Matter types that share one practice area produce one row for it.
            foreach (PracticeArea Area in _firm.MatterTypes.Select(x => x.PracticeArea).Distinct())
                yield return Frame(new PracticeAreaPacket
                {
                    Id = Id(Area),
                    Subject = Area.Name,
                    Description = Area.HourlyRate.ToString("0.00", CultureInfo.InvariantCulture),
                });
        }

        /// <summary>
        /// The firm itself as an office, and its attributes.
        /// </summary>
        IEnumerable<object> FirmRecord()
        {
            yield return Frame(new OfficePacket
            {
                Id = Id(_firm),
                Subject = _firm.Name,
                ReferenceCode = _game.Seed.ToString(CultureInfo.InvariantCulture),
            });
            foreach (Object Frame in Attribute(_firm, MigrationDbContextTables.OfficePacket, "Library_Number",
                         _game.Days + " days since " + _game.StartedOn.ToString(CsvReader<Delimiter.Comma>.InputDateFormat) +
                         " (simulation seed " + _game.Seed + ")", CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;
            foreach (Object Frame in Attribute(_firm, MigrationDbContextTables.OfficePacket, "Cash", Money(_firm.Cash), CustomFieldDefinitionPacketKind.Money)) yield return Frame;
            foreach (Object Frame in Attribute(_firm, MigrationDbContextTables.OfficePacket, "Trust", Money(_firm.Trust), CustomFieldDefinitionPacketKind.Money)) yield return Frame;
            foreach (Object Frame in Attribute(_firm, MigrationDbContextTables.OfficePacket, CustomFieldDefinitionPacketNames.Employer_IdentificationNumber,
                         _firm.Ein, CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;
        }

        /// <summary>
        /// Each location as an office under the firm, its address, and its
        /// staff as participants.
        /// </summary>
        IEnumerable<object> LocationRecords()
        {
            foreach (Location Office in _firm.Locations)
            {
                yield return Frame(new OfficePacket
                {
                    Id = Id(Office),
                    Subject = Office.Name,
                    ParentOffice = { Id = Id(_firm) },
                });

                PostalAddress Address = Office.Address;
                yield return Frame(new PostalAddressPacket
                {
                    Id = Id(Address),
                    Street1 = Address.Line1,
                    Street2 = Address.Line2,
                    City = Address.City,
                    Region = Address.Region,
                    PostalCode = Address.PostalCode,
                    Location = AddressPacketLocation.Office,
                    IsPrimary = true,
                    DisplayOrder = 1,
                    Parent = PolymorphicIds.From(Id(Office), MigrationDbContextTables.OfficePacket),
                });

                foreach (Staff Person in Office.People)
                {
                    // The managing attorney is given a distinct role in place of the usual role
                    // name.
                    string Role = ReferenceEquals(Person, Office.ManagingAttorney)
                        ? CustomFieldDefinitionPacketNames.ManagingAttorney
                        : Person.Role.Name;

                    yield return Frame(new OfficeParticipatingEntityPacket
                    {
                        Id = Id((Office, Person)),
                        Office = { Id = Id(Office) },
                        Participant = Participant(Person, Role),
                    });
                }
            }
        }

        /// <summary>
        /// The staff, one user each, their email address, and their attributes.
        /// </summary>
        IEnumerable<object> Users(IEnumerable<Staff> Staff)
        {
            foreach (Staff Person in Staff)
            {
                yield return Frame(new UserPacket
                {
                    Id = Id(Person),
                    Kind = UserPacketKind.Internal,
                    Status = Person.IsActive ? PacketStatus.Normal : PacketStatus.Archived,
                    Title = Person.Role.Name,
                    FullName = Person.FullName,
                    FirstName = Person.FirstName,
                    MiddleName = Person.MiddleName,
                    LastName = Person.LastName,
                    Email = Person.Email.Address,
                    Created = { At = At(Person.StartsOn ?? _game.StartedOn) },
                });

                yield return Frame(new EmailAddressPacket
                {
                    Id = Id(Person.Email),
                    Value = Person.Email.Address,
                    Location = AddressPacketLocation.Office,
                    IsPrimary = true,
                    DisplayOrder = 1,
                    Parent = Parent(Person),
                });

                foreach (Object Frame in PersonAttributes(Person)) yield return Frame;
            }
        }

        /// <summary>
        /// One person's attributes, on the table their kind names.
        /// </summary>
        IEnumerable<object> PersonAttributes(Person Person)
        {
            // A person's attributes go on the user table for staff and the contact table
            // otherwise, matching the table their own row is on.
            string Type = Person is Staff ? MigrationDbContextTables.UserPacket : MigrationDbContextTables.ContactPacket;
            foreach (Object Frame in Attribute(Person, Type, CustomFieldDefinitionPacketNames.Gender,
                         Person.Gender.ToString(), CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;
            foreach (Object Frame in Attribute(Person, Type, "Date of Birth", Person.BornOn.ToString(CsvReader<Delimiter.Comma>.InputDateFormat),
                         CustomFieldDefinitionPacketKind.Date)) yield return Frame;
            foreach (Object Frame in Attribute(Person, Type, CustomFieldDefinitionPacketNames.DriversLicense_Number,
                         Person.DriversLicenseNumber, CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;

            if (Person is Staff Staff)
            {
                foreach (Object Frame in Attribute(Staff, Type, "Hourly Rate", Money(Staff.HourlyRate), CustomFieldDefinitionPacketKind.Money)) yield return Frame;
                foreach (Object Frame in Attribute(Staff, Type, "Level", Staff.Level.ToString(CultureInfo.InvariantCulture),
                             CustomFieldDefinitionPacketKind.Integer)) yield return Frame;
                // A leave date is written only for someone who has left.
                if (Staff.LeftOn is { } Left)
                    foreach (Object Frame in Attribute(Staff, Type, "Left On", Left.ToString(CsvReader<Delimiter.Comma>.InputDateFormat), CustomFieldDefinitionPacketKind.Date)) yield return Frame;
                string Specialties = string.Join(", ", Staff.Specialties.Select(x => x.Name));
                foreach (Object Frame in Attribute(Staff, Type, "Specialties", Specialties, CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;
            }

            if (Person is Contact Contact)
                foreach (Object Frame in Attribute(Contact, Type, CustomFieldDefinitionPacketNames.SocialSecurityNumber,
                             Contact.SocialSecurityNumber, CustomFieldDefinitionPacketKind.SocialSecurityNumber)) yield return Frame;

            if (Person is Client Client)
                foreach (Object Frame in Attribute(Client, Type, "Annual Income", Money(Client.NetWorth), CustomFieldDefinitionPacketKind.Money)) yield return Frame;
        }

        /// <summary>
        /// The contacts, one contact row each, with their attributes.
        /// </summary>
        IEnumerable<object> Contacts(IEnumerable<Contact> Contacts)
        {
            foreach (Contact Person in Contacts)
            {
                yield return Frame(new ContactPacket
                {
                    Id = Id(Person),
                    Kind = ContactPacketKind.Person,
                    Title = Person.Role.Name,
                    FullName = Person.FullName,
                    FirstName = Person.FirstName,
                    MiddleName = Person.MiddleName,
                    LastName = Person.LastName,
                });

                foreach (Object Frame in PersonAttributes(Person)) yield return Frame;
            }
        }

        /// <summary>
        /// The clients, as contact rows of their own, with their attributes.
        /// </summary>
        IEnumerable<object> ClientsRecords(IEnumerable<Client> Clients)
        {
            foreach (Client Person in Clients)
            {
                yield return Frame(new ContactPacket
                {
                    Id = Id(Person),
                    Kind = ContactPacketKind.Person,
                    Title = CustomFieldDefinitionPacketNames.Client,
                    FullName = Person.FullName,
                    FirstName = Person.FirstName,
                    MiddleName = Person.MiddleName,
                    LastName = Person.LastName,
                    ReferenceCode = Person.ReferenceCode,
                });

                foreach (Object Frame in PersonAttributes(Person)) yield return Frame;
            }
        }

        /// <summary>
        /// The employers, as business contacts, with their identification number.
        /// </summary>
        IEnumerable<object> EmployersRecords(IEnumerable<Employer> Employers)
        {
            foreach (Employer Employer in Employers)
            {
                yield return Frame(new ContactPacket
                {
                    Id = Id(Employer),
                    Kind = ContactPacketKind.Business,
                    Title = CustomFieldDefinitionPacketNames.Employer,
                    FullName = Employer.Name,
                });

                foreach (Object Frame in Attribute(Employer, MigrationDbContextTables.ContactPacket,
                             CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, Employer.Ein,
                             CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;
            }
        }

        /// <summary>
        /// The clients' email addresses, phones and postal addresses, one row
        /// each, the first of each flagged primary, then the employers' websites.
        /// </summary>
        IEnumerable<object> Addresses(IReadOnlyList<Client> Clients, IReadOnlyList<Employer> Employers)
        {
            foreach (Client Client in Clients)
            {
                // The first entry of each kind is the primary one, and its display order starts at
                // 1.
                foreach ((EmailAddress Address, int Index) in Client.Emails.Select((x, i) => (x, i)))
                    yield return Frame(new EmailAddressPacket
                    {
                        Id = Id(Address),
                        Value = Address.Address,
                        Location = Location(Address.Kind),
                        IsPrimary = Index is 0,
                        DisplayOrder = Index + 1,
                        Parent = Parent(Client),
                    });

                foreach ((PhoneNumber Phone, int Index) in Client.Phones.Select((x, i) => (x, i)))
                    yield return Frame(new PhoneAddressPacket
                    {
                        Id = Id(Phone),
                        Kind = Phone.Kind is PhoneKind.Mobile ? PhoneAddressPacketKind.Cell : PhoneAddressPacketKind.Phone,
                        PhoneNumber = Phone.Number,
                        Location = Phone.Kind is PhoneKind.Home ? AddressPacketLocation.Home : AddressPacketLocation.Office,
                        IsPrimary = Index is 0,
                        DisplayOrder = Index + 1,
                        Parent = Parent(Phone.Owner),
                    });

                foreach ((PostalAddress Address, int Index) in Client.Addresses.Select((x, i) => (x, i)))
                    yield return Frame(new PostalAddressPacket
                    {
                        Id = Id(Address),
                        Street1 = Address.Line1,
                        Street2 = Address.Line2,
                        City = Address.City,
                        Region = Address.Region,
                        PostalCode = Address.PostalCode,
                        Location = Location(Address.Kind),
                        IsPrimary = Index is 0,
                        DisplayOrder = Index + 1,
                        Parent = Parent(Address.Owner),
                    });
            }

            foreach (Employer Employer in Employers)
                if (Employer.Website is { } Website)
                    yield return Frame(new WebAddressPacket
                    {
                        Id = Id(Website),
                        Value = Website.Address,
                        Location = AddressPacketLocation.Office,
                        IsPrimary = true,
                        Parent = Parent(Employer),
                    });
        }

        /// <summary>
        /// The matter, its intake, the attributes linking them, its
        /// participants and its custom fields.
        /// </summary>
        IEnumerable<object> MatterRecord(Matter Matter)
        {
            // StageOf returns the status itself, so each matter points at the stage row Stages
            // wrote for that enum value.
            MatterStatus Stage = StageOf(Matter.Status);
            yield return Frame(new MatterPacket
            {
                Id = Id(Matter),
                Status = Matter.ClosedOn is null && Matter.OpenedOn is not null ? PacketStatus.Normal : PacketStatus.Archived,
                ReferenceCode = Matter.MatterReferenceCode,
                Subject = Matter.Name,
                Description = Matter.CourtCaseNumber is null ? Matter.Description : Matter.Description + " (" + Matter.CourtCaseNumber + ")",
                Date_Opened = At(Matter.OpenedOn),
                Date_Closed = At(Matter.ClosedOn),
                Date_Pended = At(Matter.WorkStoppedOn),
                ClientContact = { Id = Id(Matter.Client) },
                PracticeArea = { Id = Id(Matter.PracticeArea) },
                MatterStage = { Id = Id(Stage) },
                Created = { At = At(Matter.Intake.ReceivedOn) },
            });

            // The matter-to-intake attribute is written after the matter row and before the intake
            // row, so its value may name an intake that has no row yet.
            foreach (Object Frame in Attribute(Matter, MigrationDbContextTables.MatterPacket,
                         CustomFieldDefinitionPacketNames.Matter_ConvertedFrom_Intake, Id(Matter.Intake), MigrationDbContextTables.MatterPacket)) yield return Frame;

            yield return Frame(new MatterPacket
            {
                Id = Id(Matter.Intake),
                Status = PacketStatus.Restricted,
                Subject = Matter.Intake.MatterType.Name,
                Description = Matter.Intake.ReferredBy is { } Referrer
                    ? "Referred by " + Referrer.FullName + "."
                    : Matter.Intake.IsReturning ? "Existing client, returning." : "New client.",
                Date_Opened = At(Matter.Intake.ReceivedOn),
                ClientContact = { Id = Id(Matter.Intake.Client) },
                PracticeArea = { Id = Id(Matter.Intake.MatterType.PracticeArea) },
            });

            // The reverse link is written only when the intake names the matter it became.
            if (Matter.Intake.Matter is { } Converted)
                foreach (Object Frame in Attribute(Matter.Intake, MigrationDbContextTables.MatterPacket,
                             CustomFieldDefinitionPacketNames.Intake_ConvertedTo_Matter, Id(Converted), MigrationDbContextTables.MatterPacket)) yield return Frame;

            if (Matter.CourtCaseNumber is { } CaseNumber)
                foreach (Object Frame in Attribute(Matter, MigrationDbContextTables.MatterPacket,
                             CustomFieldDefinitionPacketNames.CourtCase_Number, CaseNumber, CustomFieldDefinitionPacketKind.TextLine)) yield return Frame;

            foreach ((PersonRole Role, Person Person) in Matter.RoleAssignments)
                yield return Frame(new MatterParticipatingEntityPacket
                {
                    Id = Id((Matter, Role, Person)),
                    Matter = { Id = Id(Matter) },
                    Participant = Participant(Person, Role.Name),
                });

            // The originating attorney gets an extra row only when they are not already the
            // matter's assigned attorney, so one person is not listed twice for the same role. The
            // cast to Person keeps this id tuple the same shape as the role rows above.
            if (Matter.OriginatingAttorney is { } Originating &&
                !ReferenceEquals(Originating, Matter.RoleAssignments.GetValueOrDefault(StaffRoles.Attorney)))
                yield return Frame(new MatterParticipatingEntityPacket
                {
                    Id = Id((Matter, CustomFieldDefinitionPacketNames.OriginatingAttorney, (Person)Originating)),
                    Matter = { Id = Id(Matter) },
                    Participant = Participant(Originating, CustomFieldDefinitionPacketNames.OriginatingAttorney),
                });

            foreach (CustomField Field in Matter.CustomFields)
                foreach (Object Frame in CustomFieldRecord(Field)) yield return Frame;
        }

        /// <summary>
        /// One folder under a matter, the documents filed in it, and each
        /// document's category, written before the document.
        /// </summary>
        IEnumerable<object> FolderRecord(Matter Matter, DocumentFolder Folder)
        {
            // A root folder with an empty path takes the matter's reference code as its path. If
            // that code is blank too, it falls back to "/".
            string Path = Folder.Path.Length is 0 ? Matter.MatterReferenceCode : Folder.Path;
            if (Path.IsBlank()) Path = "/";

            yield return Frame(new DocumentFolderPacket
            {
                Id = Id(Folder),
                ReferenceCode = Folder.Name.Length is 0 ? Matter.Name : Folder.Name,
                Folder = { RelativePath = FolderNames.JoinFolderName(Path.SplitPath(StringSplitOptions.RemoveEmptyEntries)) },
                Parent = Parent(Matter),
            });

            foreach (DocumentFile Document in Folder.Documents)
            {
                // The category is written just before the first document that uses it, so the
                // document's category reference already exists.
                foreach (Object Frame in Category(Document.Category)) yield return Frame;
                foreach (Object Frame in DocumentRecord(Matter, Document, Path)) yield return Frame;
            }
        }

        /// <summary>
        /// One document category, written once.
        /// </summary>
        IEnumerable<object> Category(DocumentCategory? Category)
        {
            // A null category still gets an id from the shared generator, and the set makes sure
            // it is written once however many documents share it.
            string Id = this.Id(Category);
            // Add returns false for an id that has already been written, so a repeat is skipped.
            if (!_categories.Add(Id))
                yield break;

            yield return Frame(new DocumentCategoryPacket
            {
                Id = Id,
                Subject = Category.Name,
            });
        }

        /// <summary>
        /// One document, then each of its versions.
        /// </summary>
        IEnumerable<object> DocumentRecord(Matter Matter, DocumentFile Document, string FolderPath)
        {
            yield return Frame(new DocumentFilePacket
            {
                Id = Id(Document),
                Date = At(Document.RecordedOn),
                Created = { At = Document.RecordedOn == Document.CreatedOn ? null : At(Document.CreatedOn) },
                File = { Name = Document.Name, Extension = Document.Extension },
                Folder = { RelativePath = FolderNames.JoinFolderName(FolderPath.SplitPath(StringSplitOptions.RemoveEmptyEntries)) },
                DocumentCategory = { Id = Id(Document.Category) },
                Parent = Parent(Matter),
            });

            foreach (DocumentVersion Version in Document.Versions)
            {
                // The original version takes the document's recorded time. Later versions take
                // their own creation time.
                DateTime Recorded = ReferenceEquals(Version, Document.Original) ? Document.RecordedOn : Version.CreatedOn;

                yield return Frame<DocumentFileVersionPacket>(new()
                {
                    Id = Id(Version),
                    DisplayOrder = Version.Number,
                    ReferenceCode = Version.Number.ToString(CultureInfo.InvariantCulture),
                    Date = At(Recorded),
                    DocumentFile = { Id = Id(Document) },
                    File = { Name = Document.Name, Extension = Document.Extension },
                    Content = { FromText = Version.Description + " by " + Version.Author.FullName },
                    Created = { At = At(Version.CreatedOn), By = Parent(Version.Author) },
                });
            }
        }

        /// <summary>
        /// One invoice, and its relation to the matter it bills.
        /// </summary>
        IEnumerable<object> InvoiceRecord(Matter Matter, Invoice Invoice)
        {
            yield return Frame(new ArInvoicePacket
            {
                Id = Id(Invoice),
                Subject = Invoice.Name,
                ReferenceCode = Matter.MatterReferenceCode,
                Total = { Override = Invoice.Total },
                Outstanding = { Override = Invoice.AmountDue },
                Issued = { At = At(Invoice.CreatedOn) },
            });

            // The invoice's matter is a related entity, not a column of the
            // invoice.
            yield return Frame(new ArInvoiceRelatedEntityPacket
            {
                Id = Id((Invoice, Matter)),
                ArInvoice = { Id = Id(Invoice) },
                RelatedTo = Parent(Matter),
            });
        }

        /// <summary>
        /// One communication, the matter it sits on, its author and
        /// recipients, and its attachments.
        /// </summary>
        IEnumerable<object> CommunicationRecord(Communication Message)
        {
            yield return Frame(new CommunicationPacket
            {
                Id = Id(Message),
                Kind = "Correspondence",
                Subject = Message.Subject,
                Body = TextMember.FromText(Message.Body),
                Date = { From = At(Message.SentOn), Till = At(Message.SentOn) },
            });

            yield return Frame(new CommunicationRelatedEntityPacket
            {
                Id = Id((Message, Message.Matter)),
                Communication = { Id = Id(Message) },
                RelatedTo = Parent(Message.Matter),
            });

            yield return Frame(new CommunicationParticipatingEntityPacket
            {
                Id = Id((Message, Message.From, CommunicationParticipatingPacketRole.Author)),
                Communication = { Id = Id(Message) },
                Role = CommunicationParticipatingPacketRole.Author,
                Participant = Participant(Message.From, CustomFieldDefinitionPacketNames.Email_From),
            });

            foreach (Person Person in Message.To)
                yield return Frame(new CommunicationParticipatingEntityPacket
                {
                    Id = Id((Message, Person, CommunicationParticipatingPacketRole.Recipient)),
                    Communication = { Id = Id(Message) },
                    Role = CommunicationParticipatingPacketRole.Recipient,
                    Participant = Participant(Person, CustomFieldDefinitionPacketNames.Email_To),
                });

            // Each attachment is a related document file, not a column of
            // the communication.
            foreach (DocumentFile Attachment in Message.Documents)
                yield return Frame(new CommunicationRelatedDocumentFilePacket
                {
                    Id = Id((Message, Attachment)),
                    Communication = { Id = Id(Message), Kind = CommunicationRelatedDocumentFilePacketKind.Email },
                    DocumentFile = { Id = Id(Attachment), Kind = CommunicationRelatedDocumentFilePacketKind.Attachment },
                });
        }

        /// <summary>
        /// One task: its state read from its completion, the matter it sits
        /// on, and who it is assigned to.
        /// </summary>
        IEnumerable<object> TaskRecord(MatterTask Task)
        {
            yield return Frame(new TaskEntryPacket
            {
                Id = Id(Task),
                Subject = Task.Name,
                Stage = Task.IsCompleted ? TaskEntryPacketStage.Approved : TaskEntryPacketStage.Waiting,
                Due = { At = At(Task.CreatedOn) },
                Completed = { At = At(Task.CompletedOn), By = Task.CompletedBy is { } By ? Parent(By) : new() },
                Created = { At = At(Task.CreatedOn) },
            });

            // The task's matter is a related entity, not a column of the
            // task.
            yield return Frame(new TaskEntryRelatedEntityPacket
            {
                Id = Id((Task, Task.Matter)),
                TaskEntry = { Id = Id(Task) },
                RelatedTo = Parent(Task.Matter),
            });

            yield return Frame(new TaskEntryAssignedToEntityPacket
            {
                Id = Id((Task, Task.AssignedTo)),
                TaskEntry = { Id = Id(Task) },
                AssignedTo = Parent(Task.AssignedTo),
            });
        }

        /// <summary>
        /// One calendar entry, the matter it sits on if it sits on one, and
        /// its participants.
        /// </summary>
        /// <remarks>
        /// An event with no appointment is not written.
        /// </remarks>
        IEnumerable<object> EventRecord(CalendarEvent Event)
        {
            // An event with no appointments has no time range and is skipped. Its related and
            // participant rows are skipped with it.
            if (!Scheduled(Event))
                yield break;

            yield return Frame(new CalendarEntryPacket
            {
                Id = Id(Event),
                Kind = Event.IsAbsence ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal,
                Subject = Event.Name,
                Date = { From = At(Event.FromDate), Till = At(Event.TillDate) },
            });

            // The entry's matter is a related entity, not one of the
            // entry's columns.
            if (Event.Matter is { } EventMatter)
                yield return Frame(new CalendarEntryRelatedEntityPacket
                {
                    Id = Id((Event, EventMatter)),
                    CalendarEntry = { Id = Id(Event) },
                    RelatedTo = Parent(EventMatter),
                });

            foreach (CalendarAppointment Appointment in Event.Appointments)
            {
                // Anyone with an appointment but not in the required list is marked optional and
                // left waiting.
                bool Required = Event.RequiredPeople.Contains(Appointment.Person);

                yield return Frame(new CalendarEntryParticipatingEntityPacket
                {
                    Id = Id(Appointment),
                    CalendarEntry = { Id = Id(Event) },
                    Stage = Required ? CalendarEntryParticipatingPacketStage.Approved : CalendarEntryParticipatingPacketStage.Waiting,
                    Participant = Participant(Appointment.Person, Required ? "Required" : "Optional"),
                });
            }
        }

        /// <summary>
        /// One custom field's definition, and its value on the matter that
        /// carries it when the value is not blank.
        /// </summary>
        IEnumerable<object> CustomFieldRecord(CustomField Field)
        {
            // An amount with no unit is money, and an amount with a unit is a plain number.
            // Otherwise a date makes it a date field, and anything else is text whose line or area
            // kind depends on the length of its displayed value.
            string Kind = Field.Amount is not null && Field.Unit is null ? CustomFieldDefinitionPacketKind.Money
                : Field.Amount is not null ? CustomFieldDefinitionPacketKind.Number
                : Field.Date is not null ? CustomFieldDefinitionPacketKind.Date
                : CustomFieldDefinitionPacketKind.TextLine_Or_TextArea(Field.Display.Length);

            // The definition is written even when the value is blank, so every matter field name
            // appears as a definition.
            foreach (Object Frame in Definition(MigrationDbContextTables.MatterPacket, Field.Name, Kind)) yield return Frame;

            // A blank value is not written, though its definition already was.
            if (Field.Display.IsBlank()) yield break;

            yield return Frame(new CustomFieldValuePacket
            {
                Id = Id(Field),
                Value = Field.Display,
                Parent = Parent(Field.Matter),
                CustomFieldDefinition = { Id = DefinitionId(MigrationDbContextTables.MatterPacket, Field.Name) },
            });
        }

        /// <summary>
        /// One folder and every folder beneath it, depth first.
        /// </summary>
        IEnumerable<DocumentFolder> Walk(DocumentFolder Folder)
        {
            yield return Folder;
            foreach (DocumentFolder Child in Folder.Folders)
                foreach (DocumentFolder Descendant in Walk(Child))
                    yield return Descendant;
        }

        /// <summary>
        /// Every person the firm's data names, once each by reference: staff,
        /// contacts, clients, matter roles, note authors, message senders and
        /// recipients, task assignees, event participants, document authors
        /// and people in custom fields.
        /// </summary>
        List<Person> CollectPeople()
        {
            // The set compares by reference, so two distinct people with equal values are both
            // kept. The same person reached from several matters is kept once, in the order first
            // met.
            HashSet<Person> People = new(ReferenceEqualityComparer.Instance);
            foreach (Staff Person in _firm.Staff) People.Add(Person);
            foreach (Contact Person in _firm.Contacts) People.Add(Person);

            foreach (Matter Matter in _firm.Matters)
            {
                People.Add(Matter.Client);
                if (Matter.OriginatingAttorney is { } Originator) People.Add(Originator);
                foreach (Person Person in Matter.RoleAssignments.Values) People.Add(Person);
                foreach (Note Note in Matter.Notes) People.Add(Note.Author);
                foreach (Communication Message in Matter.Communications)
                {
                    People.Add(Message.From);
                    foreach (Person Recipient in Message.To) People.Add(Recipient);
                }

                foreach (MatterTask Task in Matter.Tasks)
                {
                    People.Add(Task.AssignedTo);
                    if (Task.CompletedBy is { } Completer) People.Add(Completer);
                }

                foreach (CalendarEvent Event in Matter.Events)
                    foreach (Person Person in Event.RequiredPeople.Concat(Event.OptionalPeople))
                        People.Add(Person);

                foreach (DocumentFile Document in Matter.RootFolder.AllDocuments())
                    foreach (DocumentVersion Version in Document.Versions)
                        People.Add(Version.Author);

                foreach (CustomField Field in Matter.CustomFields)
                    if (Field.Person is { } Person) People.Add(Person);
            }

            foreach (CalendarEvent Event in _firm.Events)
                foreach (Person Person in Event.RequiredPeople.Concat(Event.OptionalPeople))
                    People.Add(Person);

            // The list keeps the set's order. UserFrames and ContactFrames each build it afresh
            // and filter it by kind.
            return [.. People];
        }

        /// <summary>
        /// One attribute value on the table it names, with its definition.
        /// </summary>
        /// <remarks>
        /// Nothing is written for a blank value.
        /// </remarks>
        IEnumerable<object> Attribute(object Owner, string ParentType, string Name, string Value, string Kind)
        {
            // A blank value writes neither the value nor the definition. The definition appears
            // only once some owner has a value for it.
            if (Value.IsBlank())
                yield break;

            foreach (Object Frame in Definition(ParentType, Name, Kind)) yield return Frame;

            yield return Frame(new CustomFieldValuePacket
            {
                Id = Id((Owner, Name)),
                Value = Value,
                Parent = PolymorphicIds.From(Id(Owner), ParentType),
                CustomFieldDefinition = { Id = DefinitionId(ParentType, Name) },
            });
        }

        /// <summary>
        /// A custom field definition, written once per table and name.
        /// </summary>
        IEnumerable<object> Definition(string ParentType, string Name, string Kind)
        {
            string Id = DefinitionId(ParentType, Name);
            // Definitions are deduplicated by table and name within one writer. A name that is
            // first seen with one kind keeps that kind for every later use.
            if (!_definitions.Add(Id))
                yield break;

            yield return Frame(new CustomFieldDefinitionPacket
            {
                Id = Id,
                Subject = Name,
                Kind = Kind,
                Parent = { Type = ParentType },
            });
        }

        /// <summary>
        /// A definition's id, per table and name.
        /// </summary>
        string DefinitionId(string ParentType, string Name) => Id((ParentType, Name));

        /// <summary>
        /// The stage of a matter status, the status itself.
        /// </summary>
        static MatterStatus StageOf(MatterStatus Status)
        {
            return Status;
        }

        /// <summary>
        /// A matter as a parent.
        /// </summary>
        PolymorphicId Parent(Matter Matter)
        {
            return new() { Type = MigrationDbContextTables.MatterPacket, Id = Id(Matter) };
        }

        /// <summary>
        /// An entity as a parent: staff on the user table, every other on
        /// the contact table.
        /// </summary>
        PolymorphicId Parent(Entity Entity)
        {
            // Any entity that is not staff is placed on the contact table, which includes
            // employers.
            return new()
            {
                Type = Entity is Staff ? MigrationDbContextTables.UserPacket : MigrationDbContextTables.ContactPacket,
                Id = Id(Entity),
            };
        }

        /// <summary>
        /// A person as a participant in a role: staff as a user, every other
        /// as a contact.
        /// </summary>
        PolymorphicIdKindRole Participant(Person Person, string Role)
        {
            return new()
            {
                Type = Person is Staff ? MigrationDbContextTables.UserPacket : MigrationDbContextTables.ContactPacket,
                Id = Id(Person),
                Role = Role,
            };
        }

        /// <summary>
        /// The location of a contact detail: home for a home place, office
        /// for every other.
        /// </summary>
        static AddressPacketLocation Location(PlaceKind Kind)
        {
            return Kind is PlaceKind.Home ? AddressPacketLocation.Home : AddressPacketLocation.Office;
        }

        /// <summary>
        /// Whether an event has any appointment.
        /// </summary>
        static bool Scheduled(CalendarEvent Event)
        {
            // An event counts as scheduled only when it has at least one appointment, whatever its
            // dates say.
            return Event.Appointments.Count > 0;
        }

        /// <summary>
        /// An optional instant, with the zone's offset applied to it.
        /// </summary>
        /// <param name="Value">The instant.</param>
        /// <returns>The instant, with its offset.</returns>
        DateTimeOffset? At(DateTime? Value)
        {
            if (Value is not { } X) return null;
            return At(X);
        }

        /// <summary>
        /// An instant, with the zone's offset at that instant applied to it.
        /// </summary>
        /// <param name="Value">The instant.</param>
        /// <returns>The instant, with its offset.</returns>
        DateTimeOffset At(DateTime Value)
        {
            // The kind is cleared so GetUtcOffset reads the value as a wall time in the zone
            // rather than converting a Utc or Local value first. The offset is taken at that
            // moment, so a winter and a summer moment in the same zone can get different offsets.
            DateTime Utc = DateTime.SpecifyKind(Value, DateTimeKind.Unspecified);
            // The offset belongs to the instant itself, not to the writer's start, so moments on
            // either side of a daylight saving change each keep their own offset.
            return new(Utc, _zone.GetUtcOffset(Utc));
        }

        /// <summary>
        /// A record's id, keyed by its own type for people, places, the
        /// firm, matters and intakes.
        /// </summary>
        string Id<T>(T Value)
        {
            // The order of arms matters: every specific type is matched before the Entity arm, so
            // only an entity of some other type reaches the throw. Anything that is not an Entity
            // falls through to the last arm and is keyed by its static type.
            return Value switch
            {
                Staff X => Key(X),
                Client X => Key(X),
                Contact X => Key(X),
                Employer X => Key(X),
                Workplace X => Key(X),
                Location X => Key(X),
                Firm X => Key(X),
                Matter X => Key(X),
                Intake X => Key(X),
                Entity X => throw new InvalidOperationException(X.GetType().Name + " has its own table."),
                _ => Key(Value),
            };
        }

        /// <summary>
        /// A record's key, prefixed with its type's name.
        /// </summary>
        string Key<T>(T Value)
        {
            // The key's prefix comes from the compile-time type T, not the runtime type, so two
            // calls for the same object only agree when they use the same T.
            return UniversalMigrator.Storage.Frame.PrefixId(TypeName(typeof(T)), _keys.GetKey(Value));
        }

        /// <summary>
        /// A type's name, a generic one's followed by its arguments' names.
        /// </summary>
        static string TypeName(Type Type)
        {
            // A non-generic type keeps its plain name, so a Matter is prefixed with "Matter".
            if (!Type.IsGenericType) return Type.Name;

            string Name = Type.Name;
            // The backtick and the arity after it are cut off, so ValueTuple`2 becomes ValueTuple.
            int Backtick = Name.IndexOf('`');
            if (Backtick >= 0) Name = Name[..Backtick];

            // The argument names are built the same way, depth first.
            string Arguments = string.Join("_", Type.GetGenericArguments().Select(TypeName));
            // For example, (Matter, Matter) gives "ValueTuple_Matter_Matter_". The trailing
            // underscore closes the argument list, so a nested generic argument cannot run into
            // the next name.
            return Name + "_" + Arguments + "_";
        }

        /// <summary>
        /// An amount, in the invariant culture.
        /// </summary>
        static string Money(decimal Value)
        {
            // The invariant culture keeps a period as the decimal point whatever the machine's
            // locale, for example 1234.5.
            return Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A packet wrapped in a frame.
        /// </summary>
        static object Frame<TPacket>(TPacket Packet) where TPacket : Packet, new()
            => FrameExtensions.Create(new Frame<TPacket> { Original = Packet });
    }
}
