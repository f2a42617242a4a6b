using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PartnerForWindows;
using Legacy = UniversalMigrator.Extract.PartnerForWindows.Legacy;

namespace UniversalMigrator.Tests.Extract.PartnerForWindows;

/// <summary>
/// The PartnerForWindows extractor, as its engine joins its agents with every include on, over a
/// SQLite database the test builds with the tables of the queries that SQLite can run: users,
/// branches, age ranges, agendas, case items and case steps. Rows are handed in place of the other
/// readers: e-mails, their parties, lookups, departments, disability statuses, contact categories and
/// their contacts, contact relations, country codes, custom field definitions and values, grades and
/// document templates read through query and column tables not in this repository (`Queries`, `Sql`,
/// `Storage`, the records' `_Query`); contacts, time entries and templates and practice areas name SQL
/// Server's schemas (`dbo.`, `Custom.`, `WITH (NOLOCK)`). Races and postal addresses name them too:
/// their own select lists run through their own parsers over the SQLite tables. The test hands no
/// lookups, country codes, custom field values or document templates: those readers answer empty.
/// </summary>
public sealed class ExtractPartnerForWindowsTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"p4w-{Guid.NewGuid():N}.sqlite");

	public ExtractPartnerForWindowsTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// BOB's row is listed twice.
		Command.CommandText = """
			CREATE TABLE tblAuthorisations (c_UserName TEXT, c_UserType INTEGER, d_DefaultStaffRole INTEGER, d_StaffBranch INTEGER,
				d_StaffWorkGroup INTEGER, d_StaffGrade INTEGER, m_StaffName TEXT, x_StaffSalutation TEXT, x_ContactEmail TEXT,
				x_StaffEmail TEXT, x_ContactNo TEXT, x_ContactMob TEXT);
			INSERT INTO tblAuthorisations VALUES ('ANN', 1, 0, 3, 7, 2, 'Ann Lee', 'Ms', '', 'ann@firm.test', '555 1', ''),
				('BOB', 2, 0, 3, 7, 2, 'Bob Stone', 'Mr', 'bob@firm.test', 'b2@firm.test', '', '555 9'),
				('BOB', 2, 0, 3, 7, 2, 'Bob Stone', 'Mr', 'bob@firm.test', 'b2@firm.test', '', '555 9');
			CREATE TABLE Branch (Code, Description);
			INSERT INTO Branch VALUES (3, 'London'), (4, 'Leeds');
			CREATE TABLE AgeRange (Code, Description, cISActive);
			INSERT INTO AgeRange VALUES ('A', '18-30', 1), ('B', '31-50', 1);
			CREATE TABLE Agenda (Id, ContactId, MatterNumber, IsDefaultAgenda);
			INSERT INTO Agenda VALUES (10, 'C7', 3, 1), (20, 'C9', NULL, 1);
			CREATE TABLE CaseItem (Id, ParentId, DisplayOrder, Subject, Created_At, Completed_At);
			INSERT INTO CaseItem VALUES (10, 0, 0, 'Item 10', NULL, NULL), (101, 10, 0, 'Item 101', NULL, NULL), (20, 0, 0, 'Item 20', NULL, NULL), (103, 20, 0, 'Item 103', NULL, NULL);
			CREATE TABLE CaseStep (Id, TemplateId, IsDeleted, ContentPath, Author_UserId, Created_ByUserId, Sent_At, Started_At);
			INSERT INTO CaseStep VALUES (101, 1, 0, 'docs/101.msg', 'ANN', 'ANN', NULL, NULL), (103, 1, 0, 'docs/103.msg', 'BOB', 'BOB', NULL, NULL);
			CREATE TABLE Race (Code, XA_Status, Name);
			INSERT INTO Race VALUES ('R1', 1, 'White'), ('R2', 0, 'Asian');
			CREATE TABLE PostalAddress (ID, XA_Status, MasterKey, Subject, Street1, Street2, City, County, PostalCode, DX, Country);
			INSERT INTO PostalAddress VALUES (1, 1, 'C7', 'Home', '1 Mill Lane', NULL, 'Leeds', NULL, 'LS1 1AA', NULL, NULL), (2, 0, 'C9', 'Office', '2 Dock Rd', NULL, 'Hull', NULL, 'HU1 1AA', NULL, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.Communication Mail(long Id, string Subject, DateTime? Received_At) => new()
	{
		Id = Id, Subject = Subject, Sent_At = new(2024, 2, 1, 9, 30, 0), Received_At = Received_At, ConversationId = $"conv-{Id}", Priority = Legacy.CommunicationPriority.Unknown,
	};

	private static Legacy.CommunicationParticipatingEmailer Party(long Id, Legacy.EmailerType Type, string Email) => new()
	{
		Id = Id, EmailAddress = Email, SentOnBehalfOfEmailAddress = "", EmailerType = Type, ItemId = 101,
	};

	/// <summary>
	/// A row of kind T with every text member blank but those given.
	/// </summary>
	private static T Row<T>(params (string Name, object? Value)[] Values)
	{
		var Item = (T)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(T));
		foreach (var Property in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite))
			Property.SetValue(Item, "");
		foreach (var (Name, Value) in Values)
			typeof(T).GetProperty(Name)!.SetValue(Item, Value);
		return Item;
	}

	private static Legacy.Contact Contact(string Id, string Full, string First, string Last, string Email) => Row<Legacy.Contact>(
		("Id", Id), ("BranchId", 3L), ("ReferenceCode", Id), ("FullName", Full), ("FirstName", First), ("LastName", Last), ("Address1", $"{Id} High St"), ("City", "London"), ("Email", Email), ("PhoneDay", "020 7946 0000"));

	private static Legacy.MatterActive Active(string Client, long Number, string Description, string FeeEarner, long Area) => Row<Legacy.MatterActive>(
		("Id", (Client, Number)), ("ClientId", Client), ("MatterNumber", Number), ("ReferenceCode", $"{Client}/{Number}"), ("Description", Description), ("FeeEarnerUserId", FeeEarner), ("PracticeAreaId", Area), ("BranchId", 3L), ("Created_At", (DateTime?)new DateTime(2024, 1, 2)));

	private static Legacy.MatterArchived Archived(string Client, long Number, string Description, string Area, string Branch) => Row<Legacy.MatterArchived>(
		("Id", (Client, Number)), ("ClientId", Client), ("MatterNumber", Number), ("ReferenceCode", $"{Client}/{Number}"), ("Description", Description), ("Archived_At", (DateTime?)new DateTime(2023, 5, 1)), ("CustomStatus", "Closed"), ("PracticeArea", Area), ("Branch", Branch));

	private static Legacy.TimeEntry Time(long Id, string Client, long Number, string User, long? Template, string Narrative) => Row<Legacy.TimeEntry>(
		("Id", Id), ("TimeEntryType", Legacy.TimeEntryType.Time), ("TimeEntryTemplateId", Template), ("TimeKeeperUserId", User), ("ContactId", Client), ("MatterNumber", Number), ("Date", (DateTime?)new DateTime(2024, 3, 1)),
		("Narrative_1", Narrative), ("HourlyRate", (decimal?)200m), ("Duration", (TimeSpan?)TimeSpan.FromHours(1)), ("Total_Override", (decimal?)200m), ("Created_At", (DateTime?)new DateTime(2024, 3, 1)));

	/// <summary>
	/// The database, with the rows of the queries that SQLite cannot run in place of those queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static PolymorphicDatabaseInvokerFunc<T> Rows<T>(params T[] Items) => (_, _, _) => Items.ToAsyncEnumerable();

		// The reader's own select list and parser, from the table without the dbo schema and NOLOCK.
		private static PolymorphicDatabaseInvokerFunc<T> Select<T>(string Query) => (Connection, Type, Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ Rows(Mail(101, "Contract draft", new(2024, 2, 1, 10, 0, 0)), Mail(102, "Loose mail", null), Mail(103, "Client question", null)) },
				// A party of no known kind keeps no role.
				{ Rows(Party(1, Legacy.EmailerType.From, "ann@firm.test"), Party(2, Legacy.EmailerType.To, "cli@client.test"), Party(3, Legacy.EmailerType.Unknown, "x@other.test")) },
				{ Rows<Legacy.CommonLookup>() },
				{ Rows(Contact("C7", "Ann Roe", "Ann", "Roe", "ann@roe.test"), Contact("C9", "Bolt Ltd", "", "", "")) },
				{ Rows(new Legacy.ContactCategory { Id = 1, ParentId = null, Description = "Client" }, new Legacy.ContactCategory { Id = 2, ParentId = null, Description = "Supplier" }) },
				{ Rows(new Legacy.ContactCategoryParticipatingContact { Id = ("C7", 1), ContactId = "C7", ContactCategoryId = 1 }, new Legacy.ContactCategoryParticipatingContact { Id = ("C9", 2), ContactId = "C9", ContactCategoryId = 2 }) },
				{ Rows(new Legacy.ContactRelatedContact { Id = 1, ParentContactId = "C7", ChildContactId = "C9" }, new Legacy.ContactRelatedContact { Id = 2, ParentContactId = "C9", ChildContactId = "C7" }) },
				{ Rows<Legacy.CountryCode>() },
				{ Rows(new Legacy.CustomFieldDefinition { Id = 1, Description = "Referrer", IsTextField = true, IsNumericField = false, IsDateField = false, IsEntity = false, DisplayOrder = 1 },
					new Legacy.CustomFieldDefinition { Id = 2, Description = "Fee cap", IsTextField = false, IsNumericField = true, IsDateField = false, IsEntity = false, DisplayOrder = 2 }) },
				{ Rows<Legacy.CustomFieldValue>() },
				{ Rows(new Legacy.Department { Id = 7, Description = "Litigation" }, new Legacy.Department { Id = 8, Description = "Property" }) },
				{ Rows(new Legacy.DisabilityStatus { Id = 1, ReferenceCode = "N", Description = "None", DateStart = new(2020, 1, 1), DateEnd = new(2099, 1, 1) }, new Legacy.DisabilityStatus { Id = 2, ReferenceCode = "Y", Description = "Declared", DateStart = new(2020, 1, 1), DateEnd = new(2099, 1, 1) }) },
				{ Rows<Legacy.DocumentTemplate>() },
				{ Rows(new Legacy.Grade { Id = 2, Description = "Partner" }, new Legacy.Grade { Id = 3, Description = "Trainee" }) },
				{ Rows(Active("C7", 3, "Lease", "ANN", 5), Active("C7", 4, "Sale", "BOB", 6)) },
				{ Rows(Archived("C9", 1, "Old will", "Probate", "Leeds"), Archived("C9", 2, "Old lease", "Probate", "Leeds")) },
				{ Select<Legacy.PostalAddress>("SELECT PostalAddress.ID AS Id, PostalAddress.XA_Status AS XA_Status, PostalAddress.MasterKey AS Contact_Id, PostalAddress.Subject AS Name, PostalAddress.Street1, PostalAddress.Street2, " +
					"PostalAddress.City, PostalAddress.County, PostalAddress.PostalCode AS Post_code, PostalAddress.DX, PostalAddress.Country FROM PostalAddress") },
				{ Rows(new Legacy.PracticeArea { Id = 5, Description = "Conveyancing", ReferenceCode = "CONV" }, new Legacy.PracticeArea { Id = 6, Description = "Family", ReferenceCode = "FAM" }) },
				{ Select<Legacy.Race>("SELECT Race.Code AS Id, Race.XA_Status AS XA_Status, Race.Name AS Description FROM Race") },
				{ Rows(Time(1, "C7", 3, "ANN", 11, "Drafting"), Time(2, "C9", 1, "BOB", null, "Review")) },
				{ Rows(new Legacy.TimeEntryTemplate { Id = 11, Description = "Attendance", ReferenceCode = "ATT", IsInactive = false, TimeEntryCategoryType = Legacy.TimeEntryCategoryType.Unknown, Rate = 200m },
					new Legacy.TimeEntryTemplate { Id = 12, Description = "Travel", ReferenceCode = "TRV", IsInactive = true, TimeEntryCategoryType = Legacy.TimeEntryCategoryType.Unknown, Rate = 100m }) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_FromTheDatabaseAndTheRowsHandedIn()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "Europe/London" },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		async Task<List<string>> Rows<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];
		// Users (a duplicated row gives one; one who has left is inactive, and the staff e-mail stands
		// in for a blank contact e-mail) in their grades, branches and work groups.
		Assert.Equal([$"User,ANN Ann Lee ann@firm.test {PacketStatus.Active}", $"User,BOB Bob Stone bob@firm.test {PacketStatus.Inactive}"],
			await Rows<UserPacket>(x => $"{x.Id} {x.Original.FirstName} {x.Original.LastName} {x.Original.Email} {x.Original.Status}"));
		Assert.Equal(["UserCategory,2 User,ANN", "UserCategory,2 User,BOB"], await Rows<UserCategoryParticipatingEntityPacket>(x => $"{x.Original.UserCategory.Id} {x.Original.Participant.Id}"));
		Assert.Equal(["Branch,3 London", "Branch,4 Leeds", "BranchFromArchivedMatter,Leeds ", "Department,7 Litigation", "Department,8 Property"], await Rows<OfficePacket>(x => $"{x.Id} {x.Original.Description}"));
		Assert.Equal(["Branch,3 Contact,C7", "Branch,3 Contact,C9", "Branch,3 MatterActive,C7,3", "Branch,3 MatterActive,C7,4", "Branch,3 User,ANN", "Branch,3 User,BOB",
			"BranchFromArchivedMatter,Leeds MatterArchived,C9,1", "BranchFromArchivedMatter,Leeds MatterArchived,C9,2", "Department,7 User,ANN", "Department,7 User,BOB"],
			await Rows<OfficeParticipatingEntityPacket>(x => $"{x.Original.Office.Id} {x.Original.Participant.Id}"));

		// Contacts (one with no first or last name is a company; a blank e-mail makes none) with
		// their addresses, categories and relations.
		Assert.Equal([$"Contact,C7 {ContactPacketKind.Person} Ann Roe", $"Contact,C9 {ContactPacketKind.Company} Bolt Ltd"], await Rows<ContactPacket>(x => $"{x.Id} {x.Original.Kind} {x.Original.FullName}"));
		Assert.Equal(["Contact,C7 ann@roe.test"], await Rows<EmailAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Value}"));
		Assert.Equal([$"Contact,C7 1 Mill Lane Leeds {PacketStatus.Active}", $"Contact,C7 C7 High St London {PacketStatus.Active}", $"Contact,C9 2 Dock Rd Hull {PacketStatus.Archived}", $"Contact,C9 C9 High St London {PacketStatus.Active}"],
			await Rows<PostalAddressPacket>(x => $"{x.Original.Parent.Id} {x.Original.Street1} {x.Original.City} {x.Original.Status}"));
		Assert.Equal(["ContactCategory,1 Contact,C7", "ContactCategory,2 Contact,C9"], await Rows<ContactCategoryParticipatingEntityPacket>(x => $"{x.Original.ContactCategory.Id} {x.Original.Participant.Id}"));
		Assert.Equal(["Contact,C7 Contact,C9", "Contact,C9 Contact,C7"], await Rows<ContactRelatedEntityPacket>(x => $"{x.Original.Parent.Id} {x.Original.Child.Id}"));

		// Active matters in their practice areas with their fee earners; archived ones take their
		// practice area, branch and status from their own text, and are inactive.
		Assert.Equal([$"MatterActive,C7,3 Contact,C7 PracticeArea,5 {PacketStatus.Active}", $"MatterActive,C7,4 Contact,C7 PracticeArea,6 {PacketStatus.Active}",
			$"MatterArchived,C9,1 Contact,C9 PracticeAreaFromArchivedMatter,Probate {PacketStatus.Inactive}", $"MatterArchived,C9,2 Contact,C9 PracticeAreaFromArchivedMatter,Probate {PacketStatus.Inactive}"],
			await Rows<MatterPacket>(x => $"{x.Id} {x.Original.ClientContact.Id} {x.Original.PracticeArea.Id} {x.Original.Status}"));
		Assert.Equal(["MatterActive,C7,3 User,ANN", "MatterActive,C7,4 User,BOB"], await Rows<MatterParticipatingEntityPacket>(x => $"{x.Original.Matter.Id} {x.Original.Participant.Id}"));
		Assert.Equal(["PracticeArea,5", "PracticeArea,6", "PracticeAreaFromArchivedMatter,Probate"], await Rows<PracticeAreaPacket>(x => x.Id));
		Assert.Equal(["CustomStatusFromArchivedMatter,Closed", "DisabilityStatus,1", "DisabilityStatus,2", "Race,R1", "Race,R2"], await Rows<CustomFieldPresetPacket>(x => x.Id));
		Assert.Equal([$"Race,R1 White {PacketStatus.Active}", $"Race,R2 Asian {PacketStatus.Deleted}"], [.. (await Rows<CustomFieldPresetPacket>(x => $"{x.Id} {x.Original.Description} {x.Original.Status}")).Where(x => x.StartsWith("Race,"))]);
		Assert.Equal(["CustomFieldDefinition,mm_mat_Matter,UserNum,2 Number", "CustomFieldDefinition,mm_mat_Matter,UserText,1 TextLine"], await Rows<CustomFieldDefinitionPacket>(x => $"{x.Id} {x.Original.Kind}"));

		// Time entry templates (a disabled one is inactive) and entries on their matters and users.
		Assert.Equal([$"TimeEntryTemplate,11 ATT {PacketStatus.Active}", $"TimeEntryTemplate,12 TRV {PacketStatus.Inactive}"], await Rows<TimeActivityTemplatePacket>(x => $"{x.Id} {x.Original.ReferenceCode} {x.Original.Status}"));
		Assert.Equal(["TimeEntry,1 Drafting MatterActive,C7,3 User,ANN TimeEntryTemplate,11 01:00:00", "TimeEntry,2 Review MatterArchived,C9,1 User,BOB  01:00:00"],
			await Rows<TimeActivityPacket>(x => $"{x.Id} {x.Original.Description} {x.Original.Parent.Id} {x.Original.User.Id} {x.Original.TimeActivityTemplate.Id} {x.Original.Duration}"));

		// Each e-mail is a communication; the agenda of the top case item that it is filed under gives
		// its parent (the matter of the agenda's contact and number, or the contact where the agenda
		// names no matter); an e-mail filed nowhere is linked to nothing. Every e-mail is also the
		// document of its case item, and its parties keep their addresses.
		Assert.Equal(["Communication,101 Contract draft conv-101", "Communication,102 Loose mail conv-102", "Communication,103 Client question conv-103"],
			await Rows<CommunicationPacket>(x => $"{x.Id} {x.Original.Subject} {x.Original.ConversationItemId}"));
		Assert.Equal(["Communication,101 MatterActive,C7,3", "Communication,103 Contact,C9"], await Rows<CommunicationRelatedEntityPacket>(x => $"{x.Original.Communication.Id} {x.Original.RelatedTo.Id}"));
		Assert.Equal(["Communication,101 CaseItem,101", "Communication,102 CaseItem,102", "Communication,103 CaseItem,103"], await Rows<CommunicationRelatedDocumentFilePacket>(x => $"{x.Original.Communication.Id} {x.Original.DocumentFile.Id}"));
		Assert.Equal([$"ann@firm.test {CommunicationParticipatingPacketRole.From}", $"cli@client.test {CommunicationParticipatingPacketRole.To}", $"x@other.test {CommunicationParticipatingPacketRole.Unknown}"],
			await Rows<CommunicationParticipatingEmailAddressPacket>(x => $"{x.Original.Participant.Email} {x.Original.Role}"));
	}
}
