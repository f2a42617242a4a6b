using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.InsZoom;
using Legacy = UniversalMigrator.Extract.InsZoom.Legacy;

namespace UniversalMigrator.Tests.Extract.InsZoom;

/// <summary>
/// The InsZoom extractor through its engine's phases with every include on. Its queries and column
/// names are in text tables that are not in this repository (and the few in it are SQL Server's,
/// dbo.), so the test hands rows to the database in place of every reader: companies, users,
/// offices, firm setups, the presets (student, petition, marital status, language, referral
/// source, receipt status), document categories, documents and document images, matter stages,
/// contacts, intakes, contact custom values, contacts' languages, related contacts, households,
/// sponsors and users, matters with their managers, applicants, companies and tasks, tasks, notes,
/// communications, accounting mails and matter mails. No agent reads the user categories.
/// </summary>
public sealed class ExtractInsZoomTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Legacy.Company Company(string Id, bool IsActive, DateTime? Deleted, string AdminFirstName) => new()
	{
		Id = Id, IsActive = IsActive, Date_Deleted = Deleted, Title = "", FullName = $"Firm {Id}", FirstName = "", MiddleName = "", LastName = "",
		Email = $"office@{Id}.test", Email_Billing = "", Note_Billing = "", Custom_Contact_Agreed = false, Custom_Contact_NickName = "",
		Admin_Salutation = "", Admin_FirstName = AdminFirstName, Admin_MiddleName = "", Admin_LastName = AdminFirstName == "" ? "" : "Lee", Admin_Title = "", Admin_Email = "", Admin_Nickname = AdminFirstName == "" ? "" : $"{AdminFirstName} Lee",
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	private static Legacy.User User(string Id, string Name, string Type) => new()
	{
		Id = Id, Firm_Id = "A", FirstName = Name, MiddleName = "", LastName = "Lee", FullName = $"{Name} Lee", Email = $"{Name}@a.test", IsActive = true, User_Type = Type,
		Custom_User_License_Number = $"L-{Id}", Custom_User_PracticeCourt = "", Custom_User_PracticeState = "NY", Custom_User_Signature = "",
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	private static Legacy.TaskEntry Task(string Id, string UserId, string ContactId, string Description, bool IsComplete) => new()
	{
		Id = (Id, UserId), User_Id = UserId, Contact_Id = ContactId, Description = Description, Date_Due = new(2024, 3, 1), TaskType = Legacy.TaskEntryType.Task, IsComplete = IsComplete, IsPrivate = false,
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	private static Legacy.NoteItem Note(string Id, string ParentId, bool IsActive, string Text1, string Text2) => new()
	{
		Id = Id, Contact_Id = ParentId, ParentId = ParentId, IsActive = IsActive, Description_HTML = "", Description_Txt_1 = Text1, Description_Txt_2 = Text2,
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	private static Legacy.Document Document(string Id, string ContactId, string MatterId, string FolderId, string FileName, string FilePath) => new()
	{
		Id = Id, Contact_Id = ContactId, Matter_Id = MatterId, Folder_Id = FolderId, Description = "", FileName = FileName, FilePath = FilePath, FileSizeKb = 1,
		Created_At = null, Created_By = "", Updated_At = null, Updated_By = "",
	};

	/// <summary>
	/// A row of a record whose every member is required: blank texts, empty lists, no dates, set by
	/// the caller's with.
	/// </summary>
	private static T Blank<T>()
	{
		var Row = (T)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
		foreach (var Property in typeof(T).GetProperties().Where(x => x.CanWrite))
			if (Property.PropertyType == typeof(string))
				Property.SetValue(Row, "");
			else if (Property.PropertyType == typeof(System.Collections.Immutable.ImmutableArray<string>))
				Property.SetValue(Row, System.Collections.Immutable.ImmutableArray<string>.Empty);
		return Row;
	}

	/// <summary>
	/// Answers every reader with the test's rows (none where the test gives none), in place of the
	/// readers' queries.
	/// </summary>
	private sealed class Database(params PolymorphicDatabaseInvoker[] Rows) : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers();
			Sources.AddRange(Rows);
			Sources.AddRange([Rows<Legacy.Communication>(), Rows<Legacy.CommunicationAccounting>(), Rows<Legacy.Company>(), Rows<Legacy.Contact>(), Rows<Legacy.ContactCustomValue>(), Rows<Legacy.ContactPreferredLanguage>(),
				Rows<Legacy.ContactPreferredLanguagePreset>(), Rows<Legacy.ContactReferralSourcePreset>(), Rows<Legacy.ContactRelatedContact>(), Rows<Legacy.ContactRelatedHousehold>(),
				Rows<Legacy.ContactRelatedSponsor>(), Rows<Legacy.ContactRelatedUser>(), Rows<Legacy.Document>(), Rows<Legacy.DocumentCategory>(), Rows<Legacy.DocumentImage>(),
				Rows<Legacy.FirmSetup>(), Rows<Legacy.Intake>(), Rows<Legacy.MaritalStatusPreset>(), Rows<Legacy.Matter>(), Rows<Legacy.MatterCommunication>(),
				Rows<Legacy.MatterRelatedApplicant>(), Rows<Legacy.MatterRelatedCompany>(), Rows<Legacy.MatterRelatedManager>(), Rows<Legacy.MatterStage>(),
				Rows<Legacy.MatterTaskEntry>(), Rows<Legacy.NoteItem>(), Rows<Legacy.Office>(), Rows<Legacy.PetitionTypePreset>(), Rows<Legacy.ReceiptStatusPreset>(),
				Rows<Legacy.StudentTypePreset>(), Rows<Legacy.TaskEntry>(), Rows<Legacy.User>(), Rows<Legacy.UserCategory>()]);
			return Sources;
		}
	}

	private static PolymorphicDatabaseInvoker Rows<T>(params T[] Items)
		=> new FuncPolymorphicDatabaseInvoker<T> { Delegate = (_, _, _) => Items.ToAsyncEnumerable() };

	[Fact]
	public async Task Extract_TheKindsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = "Data Source=:memory:", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = "/data" },
		});
		var Database = new Database(
			Rows(Company("A", true, null, "Kim"), Company("B", false, null, ""), Company("C", true, new(2020, 1, 2), "")),
			// The second student type has no id: it makes no preset.
			Rows(new Legacy.StudentTypePreset { Id = "F1", Subject = "F-1 Student" }, new Legacy.StudentTypePreset { Id = "", Subject = "" }, new Legacy.StudentTypePreset { Id = "M1", Subject = "M-1 Student" }),
			Rows(new Legacy.PetitionTypePreset { Id = "H1B", Subject = "H-1B Worker", Description = "Specialty work", Note = "", CountryId = "US", VisaProcessTime = "", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.PetitionTypePreset { Id = "L1", Subject = "L-1 Transfer", Description = "", Note = "", CountryId = "US", VisaProcessTime = "", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.DocumentCategory { Id = "D1", Subject = "Passport", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.DocumentCategory { Id = "D2", Subject = "Visa", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.MatterStage { Id = "S1", Subject = "Filed", Country_Id = "US", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.MatterStage { Id = "S2", Subject = "Approved", Country_Id = "CA", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(User("U1", "Ann", "Attorney"), User("U2", "Bob", "Paralegal")),
			// The office codes come from two tables: a code in both is one office.
			Rows(new Legacy.Office { Id = "NY", ReferenceCode = "NY" }, new Legacy.Office { Id = "LA", ReferenceCode = "LA" }),
			Rows(new Legacy.FirmSetup { Id = "A", RootFilePath = @"C:\Firm A" }, new Legacy.FirmSetup { Id = "B", RootFilePath = @"C:\Firm B" }),
			Rows(new Legacy.MaritalStatusPreset { Id = "M", ReferenceCode = "M", Custom_MaritalStatusPreset = "Married" }, new Legacy.MaritalStatusPreset { Id = "S", ReferenceCode = "S", Custom_MaritalStatusPreset = "Single" }),
			Rows(new Legacy.ContactPreferredLanguagePreset { Id = "EN", ReferenceCode = "English" }, new Legacy.ContactPreferredLanguagePreset { Id = "ES", ReferenceCode = "Spanish" }),
			Rows(new Legacy.ContactReferralSourcePreset { Id = "R1", Subject = "Website", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.ContactReferralSourcePreset { Id = "R2", Subject = "Friend", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.ReceiptStatusPreset { Id = 1, Subject = Legacy.ReceiptStatus.Status_1 }, new Legacy.ReceiptStatusPreset { Id = 2, Subject = Legacy.ReceiptStatus.Status_2 }),
			Rows(new Legacy.ContactPreferredLanguage { Id = "P1", Contact_Id = "K1", Language_1 = "EN", Language_2 = "ES", Language_3 = "", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.ContactRelatedContact { Id = ("K1", "K2"), Parent_Id = "K1", Child_Id = "K2", Parent_Relationsihp = "Spouse", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.ContactRelatedContact { Id = ("K2", "K1"), Parent_Id = "K2", Child_Id = "K1", Parent_Relationsihp = "Parent", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.ContactRelatedUser { Id = ("K1", "U1"), Contact_Id = "K1", User_Id = "U1", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.ContactRelatedUser { Id = ("K2", "U2"), Contact_Id = "K2", User_Id = "U2", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.MatterRelatedManager { Id = ("X1", "U1"), Matter_Id = "X1", User_Id = "U1", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.MatterRelatedManager { Id = ("X2", "U2"), Matter_Id = "X2", User_Id = "U2", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.ContactRelatedHousehold { Id = ("K1", "K2"), Parent_Id = "K1", Child_Id = "K2", Parent_Relationsihp = "Head", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.ContactRelatedHousehold { Id = ("K2", "K1"), Parent_Id = "K2", Child_Id = "K1", Parent_Relationsihp = "Head", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.ContactRelatedSponsor { Id = "SP1", Person_Id = "K1", Company_Id = "A", Sponsor_Ind = Legacy.Sponsor_Id.UnknownE, Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.ContactRelatedSponsor { Id = "SP2", Person_Id = "K2", Company_Id = "B", Sponsor_Ind = Legacy.Sponsor_Id.UnknownS, Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.MatterRelatedApplicant { Id = ("X1", "K1"), Matter_Id = "X1", Contact_Id = "K1", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.MatterRelatedApplicant { Id = ("X2", "K2"), Matter_Id = "X2", Contact_Id = "K2", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(new Legacy.MatterRelatedCompany { Id = ("X1", "A"), Matter_Id = "X1", Company_Id = "A", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" },
				new Legacy.MatterRelatedCompany { Id = ("X2", "B"), Matter_Id = "X2", Company_Id = "B", Created_At = null, Created_By = "", Updated_At = null, Updated_By = "" }),
			Rows(Task("T1", "U1", "K1", "Call client", true), Task("T2", "U2", "K2", "File form", false)),
			Rows(Note("N1", "K1", true, "First call", "First call"), Note("N2", "K2", false, "Second call", "")),
			Rows(Document("F1", "K1", "", "D1", "passport.pdf", @"docs\passport.pdf"), Document("F2", "K2", "X2", "D9", "visa", @"docs\visa.png")),
			// Contact K2 is deleted; its e-mail, drivers licence and Elis number are blank.
			Rows(Blank<Legacy.Contact>() with { Id = "K1", FullName = "Ann Doe", FirstName = "Ann", LastName = "Doe", IsActive = true, Email = "ann@doe.test", Phone = "555-0101", Postal_Address = "1 Elm St", Postal_City = "Boston",
					Category = 1, Notes = "Met at fair", Office = "NY", Custom_Contact_DriversLicense_Number = "D-1", Custom_Contact_Elis_Acc_Number = "E-1", Custom_Contact_Student_Type = "F1", Custom_Contact_MaritalStatus_Id = "M" },
				Blank<Legacy.Contact>() with { Id = "K2", FullName = "Bob Doe", FirstName = "Bob", LastName = "Doe", IsActive = true, Date_Deleted = new(2024, 1, 1), Mobile = "555-0102", Postal_Address = "2 Oak Rd", Postal_City = "Salem", Office = "LA" }),
			Rows(Blank<Legacy.Intake>() with { Id = "I1", FullName = "Cy Roe", IsActive = true, Email = "cy@roe.test" }, Blank<Legacy.Intake>() with { Id = "I2", FullName = "Di Roe", IsActive = false }),
			// The third custom value row has no id: it makes no values.
			Rows(Blank<Legacy.ContactCustomValue>() with { Id = "CV1", Contact_Id = "K1", Custom_Contact_Visa_Number = "V-1" }, Blank<Legacy.ContactCustomValue>() with { Id = "CV2", Contact_Id = "K2", Custom_Contact_Visa_Number = "V-2" },
				Blank<Legacy.ContactCustomValue>() with { Id = "", Contact_Id = "K2", Custom_Contact_Visa_Number = "V-3" }),
			Rows(Blank<Legacy.Matter>() with { Id = "X1", Contact_Id = "K1", MatterStageId = "S1", Office = "NY", ReferenceCode = "M-1", Description = "Visa case", IsActive = true, Responsible_Attorney_Id = "U1", Originating_Attorney_Id = "U2", Note_1 = "Note A", Custom_Matter_PetitionType = "H1B", Custom_Matter_Receipt_Status = 1, Custom_Matter_Sponsor_CompanyId = "A" },
				Blank<Legacy.Matter>() with { Id = "X2", Contact_Id = "K2", MatterStageId = "S2", Office = "LA", ReferenceCode = "M-2", Description = "Work permit", IsActive = false, Responsible_Attorney_Id = "U2", Note_2 = "Note B", Custom_Matter_File_Number = "FN-2" }),
			Rows(Blank<Legacy.MatterTaskEntry>() with { Id = ("P", "X1", 1, 1), MatterId = "X1", Description = "Prepare", Description_Long = "Prepare", Description_Comment = "Soon", MatterTaskEntryStatus = Legacy.MatterTaskEntryStatus.Completed, Date_Completed = new(2024, 2, 1) },
				Blank<Legacy.MatterTaskEntry>() with { Id = ("P", "X2", 1, 2), MatterId = "X2", Description = "Review", MatterTaskEntryStatus = Legacy.MatterTaskEntryStatus.Incomplete, Date_Due = new(2024, 3, 1) }),
			Rows(Blank<Legacy.Communication>() with { Id = "C1", Contact_Id = "K1", From_User_Id = "U1", From_Email = "Ann@a.test", Subject = "Hello", Description = "Hi", To = ["ann@doe.test"], To_CC_Email = ["cc@a.test"], Date_From = new(2024, 4, 1) },
				Blank<Legacy.Communication>() with { Id = "C2", Contact_Id = "K2", From_User_Id = "U2", From_Email = "Bob@a.test", Subject = "Reply", Date_Deleted = new(2024, 4, 3) }),
			Rows(Blank<Legacy.CommunicationAccounting>() with { Id = "A1", Contact_Id = "K1", From_UserId = "U1", From_Email = "Ann@a.test", Subject = "Invoice", Description_Html = "<p>Due</p>", To_Email = ["ann@doe.test"], Date_Sent = new(2024, 5, 1) },
				Blank<Legacy.CommunicationAccounting>() with { Id = "A2", Contact_Id = "K2", From_UserId = "U2", From_Email = "Bob@a.test", Subject = "Receipt", Date_Sent = new(2024, 5, 2) }),
			Rows(Blank<Legacy.MatterCommunication>() with { Id = "MC1", Matter_Id = "X1", From_User_Id = "U1", From_Email = "Ann@a.test", Subject = "Filed", To = ["ann@doe.test"], Date_From = new(2024, 6, 1) },
				Blank<Legacy.MatterCommunication>() with { Id = "MC2", Matter_Id = "X2", From_User_Id = "U2", From_Email = "Bob@a.test", Subject = "Approved", To_BCC_Email = ["bcc@a.test"], Date_From = new(2024, 6, 2) }),
			Rows(Blank<Legacy.DocumentImage>() with { Id = "K1", Contact_Id = "K1", FolderPath = ["Images"], FileName = "k1.png", FilePath = @"img\k1.png" },
				Blank<Legacy.DocumentImage>() with { Id = "K2", Contact_Id = "K2", FolderPath = [], FileName = "k2", FilePath = @"img\k2.jpg" }))
		{ Connection = Options.Target_Database };

		await EngineRun.RunAsync(Options, Store, new RunLog(), Database);

		using var Context = Store.Connect();
		var Contacts = await Context.DbSet<ContactPacket>().ToListAsync();
		// Each firm is an organisation; a deletion date outranks the active flag, and only an
		// inactive firm is suspended. Only a firm whose admin has a name gets an admin person, under
		// the admin's nickname.
		// The contacts and intakes are people, deleted by a deletion date, inactive when not active.
		Assert.Equal([("Ann Doe", ContactPacketKind.Person, PacketStatus.Active), ("Bob Doe", ContactPacketKind.Person, PacketStatus.Deleted), ("Cy Roe", ContactPacketKind.Person, PacketStatus.Active),
			("Di Roe", ContactPacketKind.Person, PacketStatus.Inactive), ("Firm A", ContactPacketKind.Organization, PacketStatus.Active), ("Firm B", ContactPacketKind.Organization, PacketStatus.Suspended),
			("Firm C", ContactPacketKind.Organization, PacketStatus.Deleted), ("Kim Lee", ContactPacketKind.Person, PacketStatus.Active)],
			Contacts.Select(x => (x.Final.FullName, x.Final.Kind, x.Final.Status)).Order());

		// The admin works for the firm.
		var Firm = Contacts.Single(x => x.Final.FullName == "Firm A").Id;
		var Admin = Contacts.Single(x => x.Final.FullName == "Kim Lee").Id;
		var Links = (await Context.DbSet<ContactRelatedEntityPacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Contains(Links, x => (x.Parent.Id, x.Child.Id, x.Parent.Role, x.Child.Role) == (Firm, Admin, "Employer", "Employee"));
		// A relative or household member keeps the legacy relationship as the parent's kind; a
		// sponsor firm is a group of its people; a contact's user is its responsible attorney.
		Assert.Equal([("Contact_Prefix,K1", "Contact_Prefix,K2", "Head"), ("Contact_Prefix,K1", "Contact_Prefix,K2", "Spouse"), ("Contact_Prefix,K2", "Contact_Prefix,K1", "Head"), ("Contact_Prefix,K2", "Contact_Prefix,K1", "Parent")],
			Links.Where(x => x.Child.Role == ContactRelatedEntityPacketKind.Relative).Select(x => (x.Parent.Id, x.Child.Id, x.Parent.Kind)).Order());
		Assert.Equal([(Firm, "Contact_Prefix,K1"), ("Company_Prefix,B", "Contact_Prefix,K2")],
			Links.Where(x => x.Parent.Role == "Group").Select(x => (x.Parent.Id, x.Child.Id)).Order());
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => x.Final).OrderBy(x => x.Id).ToList();
		Assert.Equal([("InsZoom,U1", "Ann Lee", "Ann@a.test"), ("InsZoom,U2", "Bob Lee", "Bob@a.test")], Users.Select(x => (x.Id, x.FullName, x.Email)));
		Assert.Equal([("Contact_Prefix,K1", "InsZoom,U1"), ("Contact_Prefix,K2", "InsZoom,U2")],
			Links.Where(x => x.Child.Role == CustomFieldDefinitionPacketNames.ResponsibleAttorney).Select(x => (x.Parent.Id, x.Child.Id)).Order());

		// Each user is in the category of its type and has its non-empty custom values.
		Assert.Equal([("UserCategory_Prefix,Attorney", "InsZoom,U1"), ("UserCategory_Prefix,Paralegal", "InsZoom,U2")],
			(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		var Values = (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final).ToList();
		Assert.Equal([("L-U1", "InsZoom,U1"), ("L-U2", "InsZoom,U2"), ("NY", "InsZoom,U1"), ("NY", "InsZoom,U2")],
			Values.Where(x => x.Parent.Type == MigrationDbContextTables.UserPacket).Select(x => (x.Value, x.Parent.Id)).Order());
		// A contact's preferred languages point at the language presets, in order (the empty third
		// makes none); its student type and marital status at theirs. Each custom value row's
		// fields stand on its contact (a row with no id makes none); blank fields make no value.
		Assert.Equal([("Contact_Prefix,K1", "mm_cnt_Contact,Custom_Contact_Elis_Acc_Number", 0, "E-1"), ("Contact_Prefix,K1", "mm_cnt_Contact,Custom_Contact_Language_Preferred", 1, "ContactPreferredLanguagePreset_Prefix,EN"),
			("Contact_Prefix,K1", "mm_cnt_Contact,Custom_Contact_Language_Preferred", 2, "ContactPreferredLanguagePreset_Prefix,ES"), ("Contact_Prefix,K1", "mm_cnt_Contact,Custom_Contact_Student_Type", 0, "StudentTypePreset_Prefix,F1"),
			("Contact_Prefix,K1", "mm_cnt_Contact,DriversLicense_Number", 0, "D-1"), ("Contact_Prefix,K1", "mm_cnt_Contact,Marriage_Status", 0, "MaritalStatus_Prefix,M"),
			("Contact_Prefix,K1", "mm_cnt_Contact,Visa_Number", 0, "V-1"), ("Contact_Prefix,K2", "mm_cnt_Contact,Visa_Number", 0, "V-2")],
			Values.Where(x => x.Parent.Type == MigrationDbContextTables.ContactPacket && x.Value != "False").Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id, x.DisplayOrder ?? 0, x.Value)).Order());

		// A contact's or intake's e-mail and phone slots that hold a value, its postal address, its
		// category, its note and its office.
		string[] People = ["Contact_Prefix,K1", "Contact_Prefix,K2", "Intake_Prefix,I1", "Intake_Prefix,I2"];
		Assert.Equal([("Contact_Prefix,K1", "ann@doe.test"), ("Intake_Prefix,I1", "cy@roe.test")],
			(await Context.DbSet<EmailAddressPacket>().ToListAsync()).Where(x => People.Contains(x.Final.Parent.Id)).Select(x => (x.Final.Parent.Id, x.Final.Value)).Order());
		Assert.Equal([("Contact_Prefix,K1", "555-0101"), ("Contact_Prefix,K2", "555-0102")],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Where(x => People.Contains(x.Final.Parent.Id)).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber)).Order());
		Assert.Equal([("Contact_Prefix,K1", "1 Elm St", "Boston"), ("Contact_Prefix,K2", "2 Oak Rd", "Salem")],
			(await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City)).Order());
		Assert.Equal([("Contact_Prefix,K1", "ContactCategory_Prefix,1")],
			(await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Where(x => People.Contains(x.Final.Participant.Id)).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)));
		Assert.Equal([("Contact_Prefix,K1", "ContactOffice_Prefix,MatterLocation_Prefix,NY"), ("Contact_Prefix,K2", "ContactOffice_Prefix,MatterLocation_Prefix,LA"),
			("Matter_Prefix,X1", "ContactOffice_Prefix,MatterLocation_Prefix,NY"), ("Matter_Prefix,X2", "ContactOffice_Prefix,MatterLocation_Prefix,LA")],
			(await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Office.Id)).Order());

		// A matter: its client, stage and status, its attorneys, its two notes, and its custom
		// values (its petition type and receipt status pointing at their presets, its sponsor
		// company at the stored company).
		Assert.Equal([("Matter_Prefix,X1", "M-1", "Contact_Prefix,K1", "MatterStage_Prefix,S1", PacketStatus.Active), ("Matter_Prefix,X2", "M-2", "Contact_Prefix,K2", "MatterStage_Prefix,S2", PacketStatus.Inactive)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.ClientContact.Id, x.Final.MatterStage.Id, x.Final.Status)).Order());
		Assert.Equal([("Matter_Prefix,X1", "mm_mat_Matter,Custom_Matter_Company_SponsorId", "Company_Prefix,A"), ("Matter_Prefix,X1", "mm_mat_Matter,Custom_Matter_PetitionType", "PetitionTypePreset_Prefix,H1B"), ("Matter_Prefix,X1", "mm_mat_Matter,Custom_Matter_Receipt_Status", "ReceiptStatusPreset_Prefix,1"),
			("Matter_Prefix,X2", "mm_mat_Matter,File_Number", "FN-2")],
			Values.Where(x => x.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Parent.Id, x.CustomFieldDefinition.Id, x.Value)).Order());

		// The offices, and each firm setup as an error entry under its root path.
		Assert.Equal(["LA", "NY"], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => x.Final.ReferenceCode).Order());
		Assert.Equal([@"C:\Firm A", @"C:\Firm B"], (await Context.DbSet<ErrorPacket>().ToListAsync()).Select(x => x.Final.Subject).Where(x => x.StartsWith("C:")).Order());

		// Each matter manager is the matter's responsible attorney; its applicants and companies
		// take part under the fixed names of those relations.
		Assert.Equal([("Matter_Prefix,X1", "Company_Prefix,A", "Matter_Related_Contact_Company"), ("Matter_Prefix,X1", "Contact_Prefix,K1", "Matter_Related_Contact_CoApplicant"), ("Matter_Prefix,X1", "InsZoom,U1", CustomFieldDefinitionPacketNames.ResponsibleAttorney),
			("Matter_Prefix,X1", "InsZoom,U1", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("Matter_Prefix,X1", "InsZoom,U2", CustomFieldDefinitionPacketNames.OriginatingAttorney),
			("Matter_Prefix,X2", "Company_Prefix,B", "Matter_Related_Contact_Company"), ("Matter_Prefix,X2", "Contact_Prefix,K2", "Matter_Related_Contact_CoApplicant"), ("Matter_Prefix,X2", "InsZoom,U2", CustomFieldDefinitionPacketNames.ResponsibleAttorney),
			("Matter_Prefix,X2", "InsZoom,U2", CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// A task is completed or else overdue, linked to its contact and assigned to its user.
		// A matter task joins its texts once each, complete only when completed, on its matter.
		Assert.Equal([("MatterTaskEntry_Prefix,P,X1,1,1", "Prepare\nSoon", TaskEntryPacketStage.Complete), ("MatterTaskEntry_Prefix,P,X2,1,2", "Review", TaskEntryPacketStage.Open),
			("TaskEntry_Prefix,T1,U1", "Call client", TaskEntryPacketStage.Completed), ("TaskEntry_Prefix,T2,U2", "File form", TaskEntryPacketStage.Overdue)],
			(await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Final.Id, x.Final.Description.Text, x.Final.Stage)).Order());
		Assert.Equal([("MatterTaskEntry_Prefix,P,X1,1,1", "Matter_Prefix,X1"), ("MatterTaskEntry_Prefix,P,X2,1,2", "Matter_Prefix,X2"), ("TaskEntry_Prefix,T1,U1", "Contact_Prefix,K1"), ("TaskEntry_Prefix,T2,U2", "Contact_Prefix,K2")],
			(await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)).Order());
		Assert.Equal([("TaskEntry_Prefix,T1,U1", "InsZoom,U1"), ("TaskEntry_Prefix,T2,U2", "InsZoom,U2")],
			(await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)).Order());

		// A note's two texts are joined once each; an inactive note is archived.
		Assert.Equal([("First call", "Contact_Prefix,K1", PacketStatus.Active), ("Met at fair", "Contact_Prefix,K1", PacketStatus.None), ("Note A", "Matter_Prefix,X1", PacketStatus.None),
			("Note B", "Matter_Prefix,X2", PacketStatus.None), ("Second call", "Contact_Prefix,K2", PacketStatus.Archived)],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Description.Text, x.Final.Parent.Id, x.Final.Status)).Order());

		// The communications, the accounting mails and the matter mails: each with its sender and
		// its To, Cc and Bcc addresses, its sending user, and its contact or matter; a deletion date
		// marks it deleted.
		Assert.Equal(new[] { ("CommunicationAccounting_Prefix,A1", "Invoice", false), ("CommunicationAccounting_Prefix,A2", "Receipt", false), ("Communication_Prefix,C1", "Hello", false),
			("Communication_Prefix,C2", "Reply", true), ("MatterCommunication_Prefix,MC1", "Filed", false), ("MatterCommunication_Prefix,MC2", "Approved", false) }.Order(),
			(await Context.DbSet<CommunicationPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status == PacketStatus.Deleted)).Order());
		Assert.Equal(new[] { ("CommunicationAccounting_Prefix,A1", "Ann@a.test"), ("CommunicationAccounting_Prefix,A1", "ann@doe.test"), ("CommunicationAccounting_Prefix,A2", "Bob@a.test"),
			("Communication_Prefix,C1", "Ann@a.test"), ("Communication_Prefix,C1", "ann@doe.test"), ("Communication_Prefix,C1", "cc@a.test"), ("Communication_Prefix,C2", "Bob@a.test"),
			("MatterCommunication_Prefix,MC1", "Ann@a.test"), ("MatterCommunication_Prefix,MC1", "ann@doe.test"), ("MatterCommunication_Prefix,MC2", "Bob@a.test"), ("MatterCommunication_Prefix,MC2", "bcc@a.test") }.Order(),
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Email)).Order());
		Assert.Equal(new[] { ("Communication_Prefix,C1", "Contact_Prefix,K1"), ("Communication_Prefix,C1", "InsZoom,U1"), ("Communication_Prefix,C2", "Contact_Prefix,K2"), ("Communication_Prefix,C2", "InsZoom,U2"),
			("CommunicationAccounting_Prefix,A1", "InsZoom,U1"), ("CommunicationAccounting_Prefix,A2", "InsZoom,U2"), ("MatterCommunication_Prefix,MC1", "InsZoom,U1"), ("MatterCommunication_Prefix,MC2", "InsZoom,U2") }.Order(),
			(await Context.DbSet<CommunicationParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Participant.Id)).Order());
		Assert.Equal(new[] { ("CommunicationAccounting_Prefix,A1", "Contact_Prefix,K1"), ("CommunicationAccounting_Prefix,A2", "Contact_Prefix,K2"), ("MatterCommunication_Prefix,MC1", "Matter_Prefix,X1"),
			("MatterCommunication_Prefix,MC2", "Matter_Prefix,X2") }.Order(),
			(await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());

		// A document is the matter's where it has one, else the contact's, in its category's
		// folder (the default for an unknown category), with the stored path's extension.
		// A contact's image is its file in the image's folder.
		Assert.Equal([("Document_Prefix,F1", "passport.pdf", ".pdf", "/Passport/", "Contact_Prefix,K1"), ("Document_Prefix,F2", "visa", ".png", "/<BLANK>/", "Matter_Prefix,X2"),
			("DocumentImage_Prefix,K1", "k1.png", ".png", "/Images", "Contact_Prefix,K1"), ("DocumentImage_Prefix,K2", "k2", ".jpg", "/", "Contact_Prefix,K2")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Final.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Folder.RelativePath, x.Final.Parent.Id)).Order());
		Assert.Equal([("Document_Prefix,F1", @"/data/docs\passport.pdf"), ("Document_Prefix,F2", @"/data/docs\visa.png"), ("DocumentImage_Prefix,K1", @"/data/img\k1.png"), ("DocumentImage_Prefix,K2", @"/data/img\k2.jpg")],
			(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath)).Order());

		// The student types become presets of a contact field, the petition types of a matter field.
		var AllPresets = await Context.DbSet<CustomFieldPresetPacket>().ToListAsync();
		var Presets = AllPresets.Where(x => x.Final.Subject.EndsWith("Student") || x.Final.ReferenceCode == "US").ToList();
		Assert.Equal([("F-1 Student", ""), ("H-1B Worker", "US"), ("L-1 Transfer", "US"), ("M-1 Student", "")], Presets.Select(x => (x.Final.Subject, x.Final.ReferenceCode)).Order());
		Assert.Equal(2, Presets.Select(x => (x.Final.ReferenceCode, x.Final.CustomFieldDefinition.Id)).Distinct().Count());
		// The marital statuses, languages and referral sources are presets of their contact fields,
		// the receipt statuses of a matter field.
		Assert.Equal([("mm_cnt_Contact,Custom_Contact_Language_Preferred", "", "English"), ("mm_cnt_Contact,Custom_Contact_Language_Preferred", "", "Spanish"),
			("mm_cnt_Contact,Marriage_Status", "Married", "M"), ("mm_cnt_Contact,Marriage_Status", "Single", "S"),
			("mm_cnt_Contact,Referral_Source", "Friend", ""), ("mm_cnt_Contact,Referral_Source", "Website", ""),
			("mm_mat_Matter,Custom_Matter_Receipt_Status", "Status_1", ""), ("mm_mat_Matter,Custom_Matter_Receipt_Status", "Status_2", "")],
			AllPresets.Except(Presets).Select(x => (x.Final.CustomFieldDefinition.Id, x.Final.Subject, x.Final.ReferenceCode)).Order());

		// Beside the built-in images category, whose id is in a text table not in the repository.
		Assert.Equal(["", "Passport", "Visa"], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => x.Final.Subject).Order());
		Assert.Equal([("Approved", "CA"), ("Filed", "US")], (await Context.DbSet<MatterStagePacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.ReferenceCode)).Order());
	}
}
