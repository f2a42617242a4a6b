using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.PcLaw2021.Legacy;
using Module = UniversalMigrator.Extract.PcLaw2021;

namespace UniversalMigrator.Tests.Extract.PcLaw2021;

/// <summary>
/// The PcLaw 2021 extractor with every include on: the matter custom field groups from their files
/// in a temporary folder, and from a SQLite database the tables whose queries and columns are in
/// this repository (contact roles, diary users, document categories, matter notes and matter
/// contacts). Rows are handed in place of the readers whose queries or columns are in tables that
/// are not in this repository (`B`, `Resources`, `PcLawField&lt;T&gt;`, `PcLawTable`,
/// `PcLaw2016Constants`, `Queries`, `ExtractData`): users and their logins, practice areas, diary
/// categories, activity codes, contacts and their addresses, matters, matter users, matter custom
/// field values, trust balances, diary entries and their contacts, time and expense entries,
/// invoices and their payments. The location, contact status and document readers are read by no
/// agent of the build (the document agent is left out of it).
/// </summary>
public sealed class ExtractPcLaw2021Tests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Folder = Directory.CreateTempSubdirectory("pclaw-").FullName;

	private string Source => Path.Combine(Folder, "pclaw.sqlite");

	public ExtractPcLaw2021Tests()
	{
		Group(1, "Court", "TEXT");
		Group(2, "Dates", "DATE");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Role 2's spelling is mended on reading.
		Command.CommandText = """
			CREATE TABLE ContactRoles (id, Status, ReferenceCode, Role);
			INSERT INTO ContactRoles VALUES (1, 0, 'CL', 'Client'), (2, 0, 'AP', 'Appelee');
			CREATE TABLE Diary_Participating_User (Diary_Participating_User_ID, Record_Status, Diary_ID, User_ID, Date);
			INSERT INTO Diary_Participating_User VALUES (1, 0, 60, 7, '20240301'), (2, 0, 61, 8, '20240302'), (3, 0, 62, 7, '20240303'), (4, 0, 64, 8, '20240304'),
				(5, 0, 65, 7, '20240305'), (6, 0, 66, 8, '20240306');
			CREATE TABLE Document_Category (Document_Category_Index, Record_Status, Reference_Code, Subject);
			INSERT INTO Document_Category VALUES (1, 0, 'PL', 'Pleadings'), (2, 2, 'CO', 'Letters');
			CREATE TABLE Matter (MatterID, LastNote1, LastNote2, LastNote3, LastNote4, LastNote5, LastNote6, LastNote7, LastNote1Coll, LastNote2Coll, LastNote3Coll, LastNote4Coll, LastNote5Coll, LastNote6Coll, LastNote7Coll);
			INSERT INTO Matter VALUES (20, 'Called client', '', '', '', '', '', '', 'Sent reminder', '', '', '', '', '', ''), (21, '', 'Filed claim', '', '', '', '', '', '', '', '', '', '', '', '');
			CREATE TABLE MatterRelationship (RecordStatus, MatterRelationshipID, MatterID, RelationshipCode, ContactID, ContactRoleID);
			INSERT INTO MatterRelationship VALUES (0, 40, 20, 16, 2, 2), (0, 41, 21, 16, 1, 9);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		Directory.Delete(Folder, true);
	}

	private void Group(long Id, string Subject, string FieldType) => File.WriteAllText(Path.Combine(Folder, $"{Id}.xml"), $"""
		<CustomFieldGroup>
			<Id>{Id}</Id><Version>1</Version><Subject>{Subject}</Subject><Description>About {Subject}</Description>
			<Field><Id>1</Id><DisplayOrder>3</DisplayOrder><Subject>{Subject} field</Subject><Type>{FieldType}</Type><Length>20</Length></Field>
		</CustomFieldGroup>
		""");

	/// <summary>
	/// The legacy database with rows in place of the readers whose text is not in this repository.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		private static readonly Legacy.RecordStatus Active = Legacy.RecordStatus.Active;

		private static Legacy.Contact Contact(long Id, string Name, bool IsCompany, long Address) => new()
		{
			Id = Id, Status = Active, ContactRoleId = null, OriginatingUserId = null, DisplayName = Name, CompanyName = "", ReferenceCode = $" C{Id} ", ContactStatusIds = [], Notes = $"Notes on {Name}",
			IsClient = true, IsVendor = false, IsPrivate = false, IsCompany = IsCompany, IsInactive = false, DocumentPath = "", AddressId1 = Address, AddressId2 = null, AddressIds = [Address],
		};

		private static Legacy.ContactAddress Address(long Id, string First, string Last, string Company, string Email, string Cell, string Work) => new()
		{
			Id = Id, Name_First = First, Name_Middle = "", Name_Last = Last, Title = "", Suffix = "", Company = Company, AttLast = "", AttPosition = "", Address_Line1 = $"{Id} Main St", Address_Line2 = "",
			Address_City = "Toronto", Address_Region = "ON", Address_PostalCode = "M5V", Address_Country = "Canada", Phone_Work = Work, Phone_Home = "", Phone_Cell = Cell, Phone_Car = "", Phone_Pager = "",
			Fax_Work = "", Fax_Home = "", Email_Work = Email, Email_Home = "", Work_Website = $"www.{Id}.test",
		};

		private static Legacy.Matter Matter(long Id, long Client, long Area, long? Assigned) => new()
		{
			Id = Id, Responsible_User_Id = 7, Assigned_User_Id = Assigned, Secretary_UserLogin_Id = null, Status = Active, ClientId = Client, Display_Number = $"M-{Id}", Opened_At = new(2024, 1, 10),
			Destroy_At = null, CrossReference = $"X-{Id}", CourtNumber = "", Description = $"Case  {Id}", Location = "", DocumentPath = "", PracticeArea = Area,
		};

		private static Legacy.Diary Diary(long Id, Legacy.DiaryType Type, TimeSpan Start, long? Matter, string Subject, long Category = 5) => new()
		{
			Id = Id, Status = Active, Type = Type, MatterId = Matter, DiaryCategoryId = Category, Due_At = new(2024, 3, 4), Remind_At = null, Entered_At = new(2024, 3, 1), Completed_At = null, Completed = false,
			LocationId = null, TaskCategoryId = null, Start_At = Start, Duration = TimeSpan.FromHours(1), Description = $"About {Subject}", UserFields2 = ["", Subject], Flags1 = 0, Flags2 = 1,
		};

		private static Legacy.MatterTrustBalance Balance(long Matter, decimal Account1, decimal Account2) => new()
		{
			MatterId = Matter, Account1 = Account1, Account2 = Account2, Account3 = 0, Account4 = 0, Account5 = 0, Account6 = 0, Account7 = 0, Account8 = 0, Account9 = 0, Account10 = 0,
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(new Legacy.User { Id = 7, Type = Legacy.UserType.Partner, DisplayCode = "AL", Initials = "AL", Name = "Ann Lee", IsActive = true },
					new Legacy.User { Id = 8, Type = Legacy.UserType.Associate, DisplayCode = "BR", Initials = "BR", Name = "Bob Roe", IsActive = false }) },
				// Login 3 names a user that is not there.
				{ (_, _, _) => Rows(new Legacy.UserLogin { Id = 1, UserId = 7, Username = "alee", EmailAddress = "ann@firm.test", IsEnabled = true, FullName = "Ann Lee" },
					new Legacy.UserLogin { Id = 2, UserId = 8, Username = "broe", EmailAddress = "bob@firm.test", IsEnabled = true, FullName = "Bob Roe" },
					new Legacy.UserLogin { Id = 3, UserId = 99, Username = "gone", EmailAddress = "gone@firm.test", IsEnabled = false, FullName = "Gone" }) },
				{ (_, _, _) => Rows(new Legacy.PracticeArea { Id = 3, Status = Active, ReferenceCode = "LIT", Subject = "Litigation" }, new Legacy.PracticeArea { Id = 4, Status = Legacy.RecordStatus.Archived, ReferenceCode = "FAM", Subject = "Family" }) },
				{ (_, _, _) => Rows(new Legacy.DiaryCategory { Id = 5, Status = Active, ReferenceCode = "CT", Subject = "Court", Description = "" }, new Legacy.DiaryCategory { Id = 6, Status = Active, ReferenceCode = "MT", Subject = "Meeting", Description = "" }) },
				{ (_, _, _) => Rows(new Legacy.ActivityTemplate { Id = 10, Status = Active, Flags = [Legacy.ActivityTemplateFlag.TimeActivityTemplate], ReferenceCode = "DR", Subject = "Drafting" },
					new Legacy.ActivityTemplate { Id = 11, Status = Active, Flags = [Legacy.ActivityTemplateFlag.ExpenseActivityTemplate], ReferenceCode = "PH", Subject = "Photocopies" },
					new Legacy.ActivityTemplate { Id = 12, Status = Active, Flags = [Legacy.ActivityTemplateFlag.TimeActivityTemplate, Legacy.ActivityTemplateFlag.ExpenseActivityTemplate], ReferenceCode = "TR", Subject = "Travel" }) },
				{ (_, _, _) => Rows(Contact(1, "Ann Client", false, 21), Contact(2, "Bolt Inc", true, 22)) },
				// The company's address names its contact person; Ann's has a home phone too.
				{ (_, _, _) => Rows(Address(21, "Ann", "Client", "Acme", "ann@client.test", "555-0101", "") with { Phone_Home = "555-0103" }, Address(22, "Bea", "Bolt", "Bolt Inc", "info@bolt.test", "", "555-0202")) },
				{ (_, _, _) => Rows(Matter(20, 1, 3, null), Matter(21, 2, 4, 8)) },
				// Only originators take part: the fee earner makes nothing.
				{ (_, _, _) => Rows(new Legacy.MatterAssociatedUser { Id = 30, Status = Active, Type = Legacy.MatterAssociatedUserType.Originator, MatterId = 20, UserId = 7, Percent = 60 },
					new Legacy.MatterAssociatedUser { Id = 31, Status = Active, Type = Legacy.MatterAssociatedUserType.Originator, MatterId = 21, UserId = 8, Percent = 40 },
					new Legacy.MatterAssociatedUser { Id = 32, Status = Active, Type = Legacy.MatterAssociatedUserType.FeeEarner, MatterId = 21, UserId = 7, Percent = 0 }) },
				{ (_, _, _) => Rows(new Legacy.CustomFieldValue { Id = 50, LinkId = 1, ParentId = 20, TabId = 1, FieldId = 1, Status = Active, Flags = 0, Value = "Superior" },
					new Legacy.CustomFieldValue { Id = 51, LinkId = 2, ParentId = 21, TabId = 2, FieldId = 1, Status = Active, Flags = 0, Value = "20240101" }) },
				{ (_, _, _) => Rows(Balance(20, 100, 25.5m), Balance(21, 10, 0)) },
				// Events with a start time, tasks (an event without one, a phone message), phone calls and
				// a note, which makes nothing.
				{ (_, _, _) => Rows(Diary(60, Legacy.DiaryType.Event, TimeSpan.FromHours(9), 20, "Hearing"), Diary(64, Legacy.DiaryType.Event, TimeSpan.FromHours(11), 21, "Meeting", 6),
					Diary(61, Legacy.DiaryType.Event, TimeSpan.Zero, null, "File reply"), Diary(65, Legacy.DiaryType.PhoneMessage, TimeSpan.Zero, 20, "Call back"),
					Diary(62, Legacy.DiaryType.PhoneCall, TimeSpan.FromHours(14), 21, "Client call"), Diary(66, Legacy.DiaryType.PhoneCall, TimeSpan.FromHours(15), null, "Bolt call") with { Flags2 = 0 },
					Diary(63, Legacy.DiaryType.Note, TimeSpan.Zero, 20, "Aside")) },
				{ (_, _, _) => Rows(new[] { (60, 1), (61, 2), (62, 1), (64, 2), (65, 1), (66, 2) }.Select(x => new Legacy.DiaryParticipatingContact { Id = x.Item1, Status = Active, DiaryId = x.Item1, ContactId = x.Item2, Date = null }).ToArray()) },
				{ (_, _, _) => Rows(new Legacy.ActivityTimeEntry { Id = 70, Status = Active, UserId = 7, MatterId = 20, InvoiceId = 90, ActivityCodeId = 10, Date = new(2024, 2, 1), Description = "Drafted claim", Duration = TimeSpan.FromHours(2), HourlyRate = 300, Amount = 600 },
					new Legacy.ActivityTimeEntry { Id = 71, Status = Active, UserId = 8, MatterId = 21, InvoiceId = null, ActivityCodeId = 10, Date = new(2024, 2, 2), Description = "Reviewed file", Duration = TimeSpan.FromHours(1), HourlyRate = 200, Amount = 200 }) },
				// Expense 81 has no description of its own: it takes its activity code's.
				{ (_, _, _) => Rows(new Legacy.ActivityExpenseEntry { Id = 80, Status = Active, MatterId = 20, InvoiceId = 90, ActivityCodeId = 11, Date = new(2024, 2, 3), Description = "Courier", Amount = 25 },
					new Legacy.ActivityExpenseEntry { Id = 81, Status = Active, MatterId = 21, InvoiceId = null, ActivityCodeId = 11, Date = new(2024, 2, 4), Description = "", Amount = 12.5m }) },
				{ (_, _, _) => Rows(new Legacy.Invoice { Id = 90, Status = Active, MatterId = 20, Display_Number = 1001, Date = new(2024, 2, 10), Type = 0, Fees = 600, Disbursements = 25 },
					new Legacy.Invoice { Id = 91, Status = Active, MatterId = 21, Display_Number = 1002, Date = new(2024, 2, 11), Type = 0, Fees = 100, Disbursements = 0 }) },
				// Invoice 90 is paid but for half a cent, which counts as paid.
				{ (_, _, _) => Rows(new Legacy.InvoicePayment { Id = 95, Status = Active, InvoiceId = 90, Date = new(2024, 3, 1), Amount = 300 },
					new Legacy.InvoicePayment { Id = 96, Status = Active, InvoiceId = 90, Date = new(2024, 3, 2), Amount = 324.995m }, new Legacy.InvoicePayment { Id = 97, Status = Active, InvoiceId = 91, Date = new(2024, 3, 2), Amount = 40 }) },
			};
			// The readers whose queries are in this repository read the test's database.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheFilesTheDatabaseAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_CustomFieldDefinition_RootPath = new() { Enabled = true, Value = Folder },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Users with the login of their own id (the login of a user that is not there is left).
		Assert.Equal(["7 AL Ann Lee alee ann@firm.test Resolved", "8 BR Bob Roe broe bob@firm.test Invalid"],
			await Rows<UserPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.FirstName} {x.Final.LastName} {x.Final.UserName} {x.Final.Email} {x.Final.Status}"));
		Assert.Equal(["3 LIT Litigation Resolved", "4 FAM Family Invalid"], await Rows<PracticeAreaPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Status}"));
		Assert.Equal(["1 PL Pleadings Resolved", "2 CO Letters DELETED"], await Rows<DocumentCategoryPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject} {x.Final.Status}"));
		Assert.Equal(["5 CT Court", "6 MT Meeting"], await Rows<CalendarEntryCategoryPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		Assert.Equal(["10 DR Drafting", "12 TR Travel"], await Rows<TimeActivityTemplatePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));
		Assert.Equal(["11 PH Photocopies", "12 TR Travel"], await Rows<ExpenseActivityTemplatePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Subject}"));

		// Custom fields: each group file is a matter category with its fields, beside the fixed
		// definitions; values from the contacts' employer, the matters' cross references and the
		// stored values.
		Assert.Equal(["1 Court mm_mat_Matter", "2 Dates mm_mat_Matter"], await Rows<CustomFieldCategoryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Parent.Type}"));
		Assert.Equal(["1,1 Court field TextLine mm_mat_Matter", "2,1 Dates field Date mm_mat_Matter", "mm_cnt_Contact,Employer_Name Employer_Name TextLine mm_cnt_Contact",
			"mm_mat_Matter,CourtCase_Number CourtCase_Number TextLine mm_mat_Matter", "mm_mat_Matter,External_ReferenceCode External_ReferenceCode TextLine mm_mat_Matter", "mm_mat_Matter,Location Location TextLine mm_mat_Matter"],
			await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Kind} {x.Final.Parent.Type}"));
		Assert.Equal(["1,1 1 1,1", "2,1 2 2,1"], await Rows<CustomFieldCategoryParticipatingEntityPacket>(x => $"{x.Id} {x.Final.CustomFieldCategory.Id} {x.Final.Participant.Id}"));
		// A company's employer is its reference code.
		Assert.Equal(["1 mm_cnt_Contact,Employer_Name Acme", "2 mm_cnt_Contact,Employer_Name C2", "20 1,1 Superior", "20 mm_mat_Matter,External_ReferenceCode X-20", "21 2,1 20240101",
			"21 mm_mat_Matter,External_ReferenceCode X-21"], await Rows<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Contacts named from their first address (a company keeps its display name, and its
		// reference code in the name parts), with that address's phones (a home phone is a plain
		// phone), emails, street and web addresses, and their notes.
		Assert.Equal(["1 Person Ann Client Ann Client  C1 ", "2 Corporation Bolt Inc C2 C2  C2 "],
			await Rows<ContactPacket>(x => $"{x.Id} {x.Final.Kind} {x.Final.FullName} {x.Final.FirstName} {x.Final.LastName} {x.Final.ReferenceCode}"));
		Assert.Equal([$"1,21,HomeNumber 1 555-0103 {PhoneAddressPacketKind.Phone}", $"1,21,MobileNumber 1 555-0101 {PhoneAddressPacketKind.Mobile}", $"2,22,WorkNumber 2 555-0202 {PhoneAddressPacketKind.Phone}"],
			await Rows<PhoneAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.PhoneNumber} {x.Final.Kind}"));
		Assert.Equal(["1,21,WorkEmail 1 ann@client.test", "2,22,WorkEmail 2 info@bolt.test"], await Rows<EmailAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		Assert.Equal(["1,21,MainAddress 1 21 Main St Toronto", "2,22,MainAddress 2 22 Main St Toronto"], await Rows<PostalAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Street1} {x.Final.City}"));
		Assert.Equal(["1,21,IndividualOrBusinessWebAddress 1 www.21.test", "2,22,IndividualOrBusinessWebAddress 2 www.22.test"], await Rows<WebAddressPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Value}"));
		// Matter notes by their slot, case notes apart from collection notes.
		Assert.Equal(["20,asc,0 mm_mat_Matter 20 Called client", "20,asd,0 mm_mat_Matter 20 Sent reminder", "21,asc,1 mm_mat_Matter 21 Filed claim",
			"ContactNotes,1,Legacy mm_cnt_Contact 1 Notes on Ann Client", "ContactNotes,2,Legacy mm_cnt_Contact 2 Notes on Bolt Inc"],
			await Rows<NotePacket>(x => $"{x.Id} {x.Final.Parent.Type} {x.Final.Parent.Id} {x.Final.Description.Text}"));

		// Matters with their clients and practice areas; the supervising and responsible users
		// (the supervisor where none is assigned), originators with their share, and the contacts
		// with their roles (an unknown role is blank); trust balances as ledger activities.
		Assert.Equal(["20 M-20 Case 20 1 3 01/10/2024 00:00:00 +00:00", "21 M-21 Case 21 2 4 01/10/2024 00:00:00 +00:00"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Description} {x.Final.ClientContact.Id} {x.Final.PracticeArea.Id} {x.Final.Date_Opened}"));
		Assert.Equal(["20,ResponsibleAttorney 20 mm_usr_User 7 ResponsibleAttorney ", "20,SupervisingAttorney 20 mm_usr_User 7 SupervisingAttorney ", "21,ResponsibleAttorney 21 mm_usr_User 8 ResponsibleAttorney ",
			"21,SupervisingAttorney 21 mm_usr_User 7 SupervisingAttorney ", "40 20 mm_cnt_Contact 2 Appellee ", "41 21 mm_cnt_Contact 1  ", "mm_mat_Matter,30 20 mm_usr_User 7 OriginatingAttorney 60.0",
			"mm_mat_Matter,31 21 mm_usr_User 8 OriginatingAttorney 40.0"],
			await Rows<MatterParticipatingEntityPacket>(x => $"{x.Id} {x.Final.Matter.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Participant.Role} {x.Final.Percentage}"));
		Assert.Equal(["20 20 125.5", "21 21 10.0"], await Rows<GlActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.Amount}"));

		// Diary entries: events with a start as calendar entries with their matter, contacts, users
		// and category; the others as tasks related to their matter, or their contacts without one;
		// phone calls as communications, the user the sender of an outgoing call.
		Assert.Equal(["Diarys,60 Hearing 03/04/2024 09:00:00 +00:00 03/04/2024 10:00:00 +00:00", "Diarys,64 Meeting 03/04/2024 11:00:00 +00:00 03/04/2024 12:00:00 +00:00"],
			await Rows<CalendarEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Date.From} {x.Final.Date.Till}"));
		Assert.Equal(["Diarys,60 mm_mat_Matter 20", "Diarys,64 mm_mat_Matter 21"], await Rows<CalendarEntryRelatedEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["Diarys,60 mm_cnt_Contact 1", "Diarys,60 mm_usr_User 7", "Diarys,64 mm_cnt_Contact 2", "Diarys,64 mm_usr_User 8"],
			await Rows<CalendarEntryParticipatingEntityPacket>(x => $"{x.Final.CalendarEntry.Id} {x.Final.Participant.Type} {x.Final.Participant.Id}"));
		Assert.Equal(["Diarys,60 5", "Diarys,64 6"], await Rows<CalendarEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.CalendarEntryCategory.Id}"));
		Assert.Equal(["Diarys,61 File reply AwaitingCompletion", "Diarys,65 Call back AwaitingCompletion"], await Rows<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage}"));
		Assert.Equal(["Diarys,61 mm_cnt_Contact 2", "Diarys,65 mm_cnt_Contact 1", "Diarys,65 mm_mat_Matter 20"], await Rows<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["Diarys,61 8", "Diarys,65 7"], await Rows<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));
		Assert.Equal(["Diarys,62 Client call About Client call", "Diarys,66 Bolt call About Bolt call"], await Rows<CommunicationPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Body.Text}"));
		Assert.Equal(["Diarys,62 mm_mat_Matter 21"], await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["Diarys,62 mm_cnt_Contact 1 To", "Diarys,62 mm_usr_User 7 Sender", "Diarys,66 mm_cnt_Contact 2 Sender", "Diarys,66 mm_usr_User 8 To"],
			await Rows<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Role}"));

		// Time and expenses on their matters, invoices and codes (an expense without a description
		// takes its code's); invoices with what is outstanding after their payments (half a cent
		// counts as paid) and their matters.
		Assert.Equal(["70 20 7 90 10 Drafted claim 600.0", "71 21 8  10 Reviewed file 200.0"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.User.Id} {x.Final.ArInvoice.Id} {x.Final.TimeActivityTemplate.Id} {x.Final.Description} {x.Final.Total.Override}"));
		Assert.Equal(["80 20 90 11 Courier 25.0", "81 21  11 Photocopies 12.5"],
			await Rows<ExpenseActivityPacket>(x => $"{x.Id} {x.Final.Parent.Id} {x.Final.ArInvoice.Id} {x.Final.ExpenseActivityTemplate.Id} {x.Final.Description} {x.Final.Total.Override}"));
		Assert.Equal(["90 1001 625.0 0.0", "91 1002 100.0 60.0"], await Rows<ArInvoicePacket>(x => $"{x.Id} {x.Final.ReferenceCode} {x.Final.Total.Override} {x.Final.Outstanding.Override}"));
		Assert.Equal(["90 mm_mat_Matter 20", "91 mm_mat_Matter 21"], await Rows<ArInvoiceRelatedEntityPacket>(x => $"{x.Final.ArInvoice.Id} {x.Final.RelatedTo.Type} {x.Final.RelatedTo.Id}"));
	}
}
