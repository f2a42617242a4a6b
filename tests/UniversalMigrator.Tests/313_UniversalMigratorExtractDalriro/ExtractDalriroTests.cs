/*
 * Runs the practice database extractor against two sources at once and checks every packet type it
 * stores. The constructor writes a SQLite file holding the tables the module queries itself. The
 * nested Database hands in fixed legacy rows for the remaining readers and then appends the base
 * readers, which query that file. The single test runs the engine with every include on and
 * compares ordinally sorted one-line summaries of each packet type. The legacy ids are chosen so
 * that rows point at one another across both sources, for example matter 100 naming client 30,
 * which names party 300.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using L = UniversalMigrator.Extract.Dalriro.Legacy;
using Module = UniversalMigrator.Extract.Dalriro;

namespace UniversalMigrator.Tests.Extract.Dalriro;

/// <summary>
/// The practice database extractor with every include on. The departments, industry sectors,
/// matters, their contacts, users, user roles and related offices, and the user categories' users
/// are read by the module's own queries from a SQLite database the test builds; the other readers'
/// query texts sit in tables that are not in this repository (`Legacy/TextTables.cs`: `Global`,
/// `Constants.Queries`, `Tenant_1`, `Context_Dalriro`), so their rows are put in place of them. The
/// entity list is read by no agent.
/// </summary>
public sealed class ExtractDalriroTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// The "N" format gives the Guid as 32 digits without dashes, so each test instance gets its
	/// own database file under the temp path.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"dalriro-{Guid.NewGuid():N}.sqlite");

	public ExtractDalriroTests()
	{
		// Opening a connection to a file that does not exist creates it, which is how the database
		// file comes into being.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The matter participant rows also give the matters' related offices.
		Command.CommandText = """
			CREATE TABLE Department (departmentid, ReferenceCode, Description, sequence, IsActive, ConfidentialityFlag);
			INSERT INTO Department VALUES (41, 'LIT', 'Litigation', 1, 1, 0), (42, 'CORP', 'Corporate', 2, 1, 0);
			CREATE TABLE IndustrySector (industrysectorid, ReferenceCode, Subject, Description, ConfidentialityFlag);
			INSERT INTO IndustrySector VALUES (71, 'SVC', 'Services', 'Services', 0), (72, 'MFG', 'Making', 'Manufacturing', 0);
			CREATE TABLE Matter (matterid, StageId, ClientID, ContactID, CurrencyId, DepartmentId, OfficeId, SubGroupId, Comments, ReferenceCode, Name, Description,
				Custom_Matter_WorkType, CustomFieldXML, Custom_Matter_IsBillable, ClosedDate, OpenDate, CreateDateTime, ModifyDateTime, ConfidentialityFlag);
			INSERT INTO Matter VALUES (100, 6, 30, 0, 51, 41, 2, 4, 'Watch dates', 'M100', 'Acme merger', 'Merger', 'Deal', '', 1, NULL, '2024-01-02', '2024-01-02', '2024-01-02', 0),
				(101, 7, 31, 301, 52, 42, 3, 5, '', 'M101', 'Eck suit', 'Suit', '', '', 0, '2024-06-01', '2024-01-02', '2024-01-02', '2024-01-02', 0);
			CREATE TABLE timekeeper_matter_participating_cont (Id, Matter_Id, Party_Id, Role_Id_1, Role_Id_2, IsDeleted, Subject, Description, CustomFieldXML, Created_At, Created_By_Id, Updated_At, Updated_By_Id);
			INSERT INTO timekeeper_matter_participating_cont VALUES (110, 100, 301, 91, 92, 0, 'Witness', '', '', '2024-01-02', 11, '2024-01-02', 11), (111, 101, 300, 92, NULL, 0, 'Opponent', '', '', '2024-01-02', 12, '2024-01-02', 12),
				(112, 100, 300, NULL, NULL, 0, 'Expert', '', '', '2024-01-02', 11, '2024-01-02', 11);
			CREATE TABLE timekeeper_matter_participating_user (Id, Matter_Id, User_Id, MatterUser_Role_Id, Allocation);
			INSERT INTO timekeeper_matter_participating_user VALUES (131, 100, 11, 121, 60), (132, 101, 12, 122, NULL);
			CREATE TABLE timekeeper_matter_participating_user_role (Id, [Reference Code], Description, isactive, [Display Order]);
			INSERT INTO timekeeper_matter_participating_user_role VALUES (121, 'O', 'Originator', 1, 1), (122, 'R', 'Responsible', 1, 2);
			CREATE TABLE UserCategoryRelatedUsers (Id, Category_Id, User_Id);
			INSERT INTO UserCategoryRelatedUsers VALUES (31, 21, 11), (32, 22, 12);
			""";
		// A single ExecuteNonQuery runs the whole multi-statement script. The columns carry no
		// declared types, so each value is stored as written, and NULL stays NULL for the optional
		// fields.
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections can still hold the database file open after the test, so clearing the
		// pools lets the delete succeed.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// Supplies fixed rows for every reader whose query is not run against the test database.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Turns the given rows into an async sequence; every invoker below ignores its three
		/// arguments and returns one such fixed sequence.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Rows) => Rows.ToAsyncEnumerable();

		/// <summary>
		/// Every created and updated stamp uses this one value, so no row differs by time.
		/// </summary>
		private static readonly DateTime At = new(2024, 1, 2);

		/// <summary>
		/// Each entry returns rows of one legacy type. Client 30, for instance, points to party
		/// 300, industry 61, office 2 and currency 51, and matter 100 in the SQLite file names
		/// client 30.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => Rows(
					new L.User { Id = 11, Login = "ann", Email = "ann@firm.test", IsActive = true, OfficeId = 2, Name = "Ann Lee", FirstName = "Ann", MiddleName = null, LastName = "Lee", Created_At = At, Updated_At = At },
					new L.User { Id = 12, Login = "bo", Email = "bo@firm.test", IsActive = false, OfficeId = null, Name = "Bo Kim", FirstName = "Bo", MiddleName = null, LastName = "Kim", Created_At = At, Updated_At = At }) },
				{ (_, _, _) => Rows(
					new L.UserCategory { Id = 21, ReferenceCode = "PART", Subject = "Partners", Description = "Partners", TeamName = null, IsActive = true },
					new L.UserCategory { Id = 22, ReferenceCode = "ASSOC", Subject = "Associates", Description = "Associates", TeamName = "Team B", IsActive = false }) },
				{ (_, _, _) => Rows(new L.Office { Id = 2, ReferenceCode = "NY", Description = "New York", DisplayOrder = 1, IsActive = true }, new L.Office { Id = 3, ReferenceCode = "LA", Description = "Los Angeles", DisplayOrder = 2, IsActive = false }) },
				{ (_, _, _) => Rows(new L.Currency { Id = 51, ReferenceCode = "USD", Subject = "Dollar", Description = "US dollar", IsActive = true, DisplayOrder = 1 }, new L.Currency { Id = 52, ReferenceCode = "EUR", Subject = null, Description = "Euro", IsActive = false, DisplayOrder = 2 }) },
				{ (_, _, _) => Rows(
					new L.ContactCategory { Id = 1, ReferenceCode = "P", Description = "Person", ContactCategoryOption = L.ContactCategoryOption.Person, IsActive = true },
					new L.ContactCategory { Id = 2, ReferenceCode = "C", Description = "Company", ContactCategoryOption = L.ContactCategoryOption.Company, IsActive = false }) },
				{ (_, _, _) => Rows(new L.ContactIndustry { Id = 61, ReferenceCode = "LAW", Description = "Legal", IsActive = true, Sector_Id = 71 }, new L.ContactIndustry { Id = 62, ReferenceCode = "MED", Description = "Medical", IsActive = true, Sector_Id = null }) },
				{ (_, _, _) => Rows(new L.Account { Id = 3, ReferenceCode = "A3", FullName = "Acme Holdings", Created_At = At, Updated_At = At }, new L.Account { Id = 4, ReferenceCode = "A4", FullName = "Beta Group", Created_At = At, Updated_At = At }) },
				{ (_, _, _) => Rows(
					new L.Party { Id = 300, ContactCategory_Id = 2, ParentContact_Id = 0, ReferenceCode = "P300", FullName = "Acme Corp", Description = "", IsActive = true, IsDeleted = false, IsVendor = false, CustomFieldXML = "", Created_At = At, Updated_At = At },
					new L.Party { Id = 301, ContactCategory_Id = 1, ParentContact_Id = 300, ReferenceCode = "P301", FullName = "Dora Eck", Description = "", IsActive = false, IsDeleted = false, IsVendor = true, CustomFieldXML = "", Created_At = At, Updated_At = At }) },
				// The second client has no conflict check date: it gets no value for it.
				{ (_, _, _) => Rows(
					new L.Client { Id = 30, Party_Id = 300, IndustryCode_Id = 61, Office_Id = 2, Currency_Id = 51, ReferenceCode = "C30", FullName = "Acme Corp", Description = "", Website = "acme.test", Note = "Big client",
						CustomFieldXML = "", Custom_Contact_LastConflictCheck = new(2024, 3, 4), Created_At = At, Updated_At = At },
					new L.Client { Id = 31, Party_Id = 301, IndustryCode_Id = 62, Office_Id = 3, Currency_Id = 52, ReferenceCode = "C31", FullName = "Dora Eck", Description = "", Website = "eck.test", Note = "Referral",
						CustomFieldXML = "", Custom_Contact_LastConflictCheck = null, Created_At = At, Updated_At = At }) },
				{ (_, _, _) => Rows(
					new L.ContactRelatedContact { Id = 81, Party_Parent_Id = 300, Party_Child_Id = 301, Role_Id_1 = 91, Role_Id_2 = 92, IsDeleted = false, Subject = "Staff", Description = "", CustomFieldXML = "", Created_At = At, Created_By_Id = 11, Updated_At = At, Updated_By_Id = 11 },
					new L.ContactRelatedContact { Id = 82, Party_Parent_Id = 301, Party_Child_Id = 300, Role_Id_1 = 92, Role_Id_2 = 91, IsDeleted = false, Subject = "Works at", Description = "", CustomFieldXML = "", Created_At = At, Created_By_Id = 12, Updated_At = At, Updated_By_Id = 12 }) },
				{ (_, _, _) => Rows(new L.RelationshipTypes_1 { Id = 91, ReferenceCode = "EMP", Description = "Employer", IsActive = true }, new L.RelationshipTypes_1 { Id = 92, ReferenceCode = "EE", Description = "Employee", IsActive = true }) },
				{ (_, _, _) => Rows(new L.RelationshipTypes_2 { Id = 91, ReferenceCode = "PAR", Description = "Parent company", IsActive = true }, new L.RelationshipTypes_2 { Id = 92, ReferenceCode = "SUB", Description = "Subsidiary", IsActive = true }) },
				{ (_, _, _) => Rows(new L.PracticeArea { Id = 4, ReferenceCode = "CORP", Description = "Corporate", DisplayOrder = 1, IsActive = true }, new L.PracticeArea { Id = 5, ReferenceCode = "LIT", Description = "Litigation", DisplayOrder = 2, IsActive = false }) },
				{ (_, _, _) => Rows(new L.MatterStage { Id = 6, DisplayOrder = 1, ReferenceCode = "OPEN", Description = "Open", IsActive = true }, new L.MatterStage { Id = 7, DisplayOrder = 2, ReferenceCode = "DONE", Description = "Done", IsActive = true }) },
				{ (_, _, _) => Rows(
					new L.MatterOpportunityStage { Id = 5, DisplayOrder = 1, ReferenceCode = "Q", Description = "Qualified", IsActive = false },
					new L.MatterOpportunityStage { Id = 8, DisplayOrder = 2, ReferenceCode = "PR", Description = "Proposal", IsActive = true }) },
				{ (_, _, _) => Rows(new L.MatterOpportunityStatus { Id = 9, OpportunityStatus = "Won" }, new L.MatterOpportunityStatus { Id = 10, OpportunityStatus = "Lost" }) },
				{ (_, _, _) => Rows(
					new L.MatterOpportunity { Id = 7, ReferenceCode = "OP-7", Name = "Acme deal", Description = "Lead", Account_Id = 3, Client_Id = 30, OpportunityOwner_Id = 11, Office_Id = 2, Practice_Area_Id = 4, Stage_Id = 5, Status_Id = 9, Created_At = At, Updated_At = At },
					new L.MatterOpportunity { Id = 8, ReferenceCode = "OP-8", Name = "Eck case", Description = "", Account_Id = 4, Client_Id = 31, OpportunityOwner_Id = 12, Office_Id = 3, Practice_Area_Id = 5, Stage_Id = 8, Status_Id = 10, Created_At = At, Updated_At = At }) },
				{ (_, _, _) => Rows(new L.TaskEntryCategory { Id = 151, ReferenceCode = "CALL", Description = "Call", IsActive = true }, new L.TaskEntryCategory { Id = 152, ReferenceCode = "FILE", Description = "Filing", IsActive = true }) },
				{ (_, _, _) => Rows(new L.TaskEntryStatus { Id = 161, ReferenceCode = "OPEN", Description = "Open", IsActive = true, IsCompleted = false }, new L.TaskEntryStatus { Id = 162, ReferenceCode = "DONE", Description = "Done", IsActive = true, IsCompleted = true }) },
				{ (_, _, _) => Rows(
					new L.TaskEntryPriority { Id = 171, TaskPriority = L.TaskPriority.High, DisplayOrder = 1, ReferenceCode = "HI", Description = "High", IsActive = true },
					new L.TaskEntryPriority { Id = 172, TaskPriority = L.TaskPriority.VeryLow, DisplayOrder = 2, ReferenceCode = "LO", Description = "Low", IsActive = true }) },
				{ (_, _, _) => Rows(
					new L.TaskEntry { Id = 181, IsCompleted = false, IsDeleted = false, Category_Id = 151, Client_Id = 30, Assigned_To_UserId = 11, Assigned_By_UserId = 12, Matter_Id = 100, Status_Id = 161, Priority_Id = 171,
						Due_At = new(2024, 4, 1), Name = "Call Acme", Description = "About the merger", CustomFieldXML = "", Created_At = At, Updated_At = At },
					new L.TaskEntry { Id = 182, IsCompleted = true, IsDeleted = false, Category_Id = 152, Client_Id = 31, Assigned_To_UserId = 12, Assigned_By_UserId = 11, Matter_Id = 101, Status_Id = 162, Priority_Id = 172,
						Due_At = new(2024, 4, 2), Name = "File brief", Description = "", CustomFieldXML = "", Created_At = At, Updated_At = At }) },
				{ (_, _, _) => Rows(
					new L.Communication { Id = 191, IsDeleted = false, Subject = "Hello", Body = "Hi there", From_User_Id = 11, Type = "Email", Created_At = At, Updated_At = At },
					new L.Communication { Id = 192, IsDeleted = false, Subject = "Brief", Body = "Attached", From_User_Id = 12, Type = "Email", Created_At = At, Updated_At = At }) },
				{ (_, _, _) => Rows(new L.CommunicationRelatedUser { Id = 201, Email_Id = 191, User_Id = 12, ParticipantType = "To" }, new L.CommunicationRelatedUser { Id = 202, Email_Id = 192, User_Id = 11, ParticipantType = "Cc" }) },
			};
			// The readers whose queries are in this repository read the test's database.
			Sources.AddRange(base.GetSources());
			// The fixed readers come first in the list, followed by the base readers.
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude_FromTheDatabaseAndTheRowsHandedIn()
	{
		// EveryInclude turns on every include, and Target_Database points the module at the SQLite
		// file built by the constructor.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		});
		// The Database receives the same connection settings, so the base readers query the
		// constructor's file.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Loads every frame of T, reduces each to a string and sorts ordinally so the assertions
		// do not depend on store order. A space sorts before digits, so "office,2 matter" comes
		// before "office,300 matter".
		async Task<List<string>> Stored<T>(Func<Frame<T>, string> Of) where T : Packet, new() => [.. (await Context.DbSet<T>().ToListAsync()).Select(Of).Order(StringComparer.Ordinal)];

		// Users with their categories; the inactive one is deactivated.
		Assert.Equal([$"user,11 Ann Lee ann {PacketStatus.Active}", $"user,12 Bo Kim bo {PacketStatus.Deactivated}"], await Stored<UserPacket>(x => $"{x.Id} {x.Final.FullName} {x.Final.UserName} {x.Final.Status}"));
		Assert.Equal(["user_category,21 PART", "user_category,22 ASSOC"], await Stored<UserCategoryPacket>(x => $"{x.Id} {x.Final.ReferenceCode}"));
		// The SQLite membership rows link category 21 to user 11 and category 22 to user 12.
		Assert.Equal(["user_category,21 user,11", "user_category,22 user,12"], await Stored<UserCategoryParticipatingEntityPacket>(x => $"{x.Final.UserCategory.Id} {x.Final.Participant.Id}"));

		// Offices, linked to the clients' contacts, the matters and the opportunities; the related
		// office query takes a matter's contact participants' parties as its offices, each under its
		// own id (matter 100 has two).
		Assert.Equal(["office,2 NY", "office,3 LA"], await Stored<OfficePacket>(x => $"{x.Id} {x.Final.ReferenceCode}"));
		// Office 2 comes from matter 100's OfficeId, opportunity 7's Office_Id and client 30's
		// Office_Id, the last placed under party 300. Participant rows 111 and 112 name party 300
		// on matters 101 and 100, and row 110 names party 301 on matter 100.
		Assert.Equal(["office,2 matter,100", "office,2 matter_opportunity,7", "office,2 party,300", "office,3 matter,101", "office,3 matter_opportunity,8", "office,3 party,301", "office,300 matter,100", "office,300 matter,101", "office,301 matter,100"],
			await Stored<OfficeParticipatingEntityPacket>(x => $"{x.Final.Office.Id} {x.Final.Participant.Id}"));

		// Accounts and parties are the contacts (a person's name is split; the company party's name is
		// not written); the categories are the contact categories, the industries (under their
		// sector), the vendor category and the opportunity stages.
		Assert.Equal(["account,3 Acme Holdings", "account,4 Beta Group", "party,300", "party,301 Dora Eck"], await Stored<ContactPacket>(x => $"{x.Id} {x.Final.FirstName} {x.Final.LastName}".Trim()));
		// The projection joins Subject and Description without a separator. Industry 61's sector
		// 71 from the SQLite table puts "Services-" before "Legal", while industry 62 has no
		// sector and keeps plain "Medical".
		Assert.Equal(["contact_category,1 Person", "contact_category,2 Company", "contact_category,Vendor Vendor", "contact_industry,61 Services-Legal", "contact_industry,62 Medical", "matter_opportunity_stage,5 Qualified", "matter_opportunity_stage,8 Proposal"],
			await Stored<ContactCategoryPacket>(x => $"{x.Id} {x.Final.Subject}{x.Final.Description}"));
		// Party 301 is linked to both its own category 1 and, through IsVendor, the Vendor
		// category. The industry links follow the clients: client 30's industry 61 goes to party
		// 300, and client 31's industry 62 goes to party 301.
		Assert.Equal(["contact_category,1 party,301", "contact_category,2 party,300", "contact_category,Vendor party,301", "contact_industry,61 party,300", "contact_industry,62 party,301"],
			await Stored<ContactCategoryParticipatingEntityPacket>(x => $"{x.Final.ContactCategory.Id} {x.Final.Participant.Id}"));
		// Each relationship row gives one link per role type table (each looked up by its own role);
		// each party is a member of its parent party's group (party 300 names parent 0).
		Assert.Equal(["party,0 party,300 Group", "party,300 party,301 Employer", "party,300 party,301 Group", "party,300 party,301 Subsidiary", "party,301 party,300 Employee", "party,301 party,300 Parent company"],
			await Stored<ContactRelatedEntityPacket>(x => $"{x.Final.Parent.Id} {x.Final.Child.Id} {x.Final.Parent.Role}"));
		// Web addresses come from the clients' Website and sit under each client's party.
		Assert.Equal(["party,300 acme.test", "party,301 eck.test"], await Stored<WebAddressPacket>(x => $"{x.Final.Parent.Id} {x.Final.Value}"));
		// Matter 101's Comments are empty and give no note; matter 100's comments and each
		// client's Note do give one.
		Assert.Equal(["matter,100 Watch dates", "party,300 Big client", "party,301 Referral"], await Stored<NotePacket>(x => $"{x.Final.Parent.Id} {x.Final.Description.Text}"));

		// The fixed custom fields, the currencies and departments as their presets, and the values
		// (the client without a conflict check date and the matter without a work type get none).
		Assert.Equal(["mm_cnt_Contact,Currency", "mm_cnt_Contact,LastConflictCheck", "mm_mat_Matter,Currency", "mm_mat_Matter,Department", "mm_mat_Matter,IsBillable", "mm_mat_Matter,WorkType"], await Stored<CustomFieldDefinitionPacket>(x => x.Id));
		// Departments come from the SQLite table. Each currency appears once per definition that
		// uses it, with the preset id built as the definition id, a comma and the currency id.
		Assert.Equal(["department,41 LIT", "department,42 CORP", "mm_cnt_Contact,Currency,currency,51 USD", "mm_cnt_Contact,Currency,currency,52 EUR", "mm_mat_Matter,Currency,currency,51 USD", "mm_mat_Matter,Currency,currency,52 EUR"],
			await Stored<CustomFieldPresetPacket>(x => $"{x.Id} {x.Final.ReferenceCode}"));
		// IsBillable's 1 and 0 become True and False. Matter 101's empty work type and client 31's
		// null conflict check yield no value, and the one conflict check is written in round-trip
		// form with a zero offset.
		Assert.Equal(["matter,100 mm_mat_Matter,Currency mm_mat_Matter,Currency,currency,51", "matter,100 mm_mat_Matter,Department department,41", "matter,100 mm_mat_Matter,IsBillable True", "matter,100 mm_mat_Matter,WorkType Deal",
			"matter,101 mm_mat_Matter,Currency mm_mat_Matter,Currency,currency,52", "matter,101 mm_mat_Matter,Department department,42", "matter,101 mm_mat_Matter,IsBillable False",
			"party,300 mm_cnt_Contact,Currency mm_cnt_Contact,Currency,currency,51", "party,300 mm_cnt_Contact,LastConflictCheck 2024-03-04T00:00:00.0000000+00:00", "party,301 mm_cnt_Contact,Currency mm_cnt_Contact,Currency,currency,52"],
			await Stored<CustomFieldValuePacket>(x => $"{x.Final.Parent.Id} {x.Final.CustomFieldDefinition.Id} {x.Final.Value}"));

		// Matters under their client's party, and the opportunities as pending matters under their
		// account, with their contacts (by role), users (by role) and the opportunity owners.
		Assert.Equal(["practice_area,4 CORP", "practice_area,5 LIT"], await Stored<PracticeAreaPacket>(x => $"{x.Id} {x.Final.ReferenceCode}"));
		// Matter 100 goes to client 30's party 300 with stage 6, SubGroupId 4 as its practice area
		// and a null ClosedDate, so it is open. The opportunities sit under their account with
		// their own stage and are always Pending.
		Assert.Equal(["matter,100 party,300 matter_stage,6 practice_area,4 open", "matter,101 party,301 matter_stage,7 practice_area,5 closed",
			"matter_opportunity,7 account,3 matter_opportunity_stage,5 practice_area,4 Pending", "matter_opportunity,8 account,4 matter_opportunity_stage,8 practice_area,5 Pending"],
			await Stored<MatterPacket>(x => $"{x.Id} {x.Final.ClientContact.Id} {x.Final.MatterStage.Id} {x.Final.PracticeArea.Id} {(x.Final.Status == PacketStatus.Pending ? "Pending" : x.Final.Date_Closed is null ? "open" : "closed")}"));
		// The matter without a contact (0) is linked to party 0 all the same; a contact link takes a
		// role by each of its role ids, each from its own type table (the second link has no second).
		Assert.Equal([$"matter,100 {MigrationDbContextTables.ContactPacket} party,0 ", $"matter,100 {MigrationDbContextTables.ContactPacket} party,301 Employer", $"matter,100 {MigrationDbContextTables.ContactPacket} party,301 Subsidiary", $"matter,100 {MigrationDbContextTables.UserPacket} user,11 {CustomFieldDefinitionPacketNames.OriginatingAttorney}",
			$"matter,101 {MigrationDbContextTables.ContactPacket} party,300 Employee", $"matter,101 {MigrationDbContextTables.ContactPacket} party,301 ", $"matter,101 {MigrationDbContextTables.UserPacket} user,12 {CustomFieldDefinitionPacketNames.ResponsibleAttorney}",
			$"matter_opportunity,7 {MigrationDbContextTables.ContactPacket} party,300 ", $"matter_opportunity,7 {MigrationDbContextTables.UserPacket} user,11 Originator",
			$"matter_opportunity,8 {MigrationDbContextTables.ContactPacket} party,301 ", $"matter_opportunity,8 {MigrationDbContextTables.UserPacket} user,12 Originator"],
			await Stored<MatterParticipatingEntityPacket>(x => $"{x.Final.Matter.Id} {x.Final.Participant.Type} {x.Final.Participant.Id} {x.Final.Participant.Role}"));

		// Tasks in their categories, for their client's party and matter, assigned to their user; the
		// status gives the stage and the priority its level.
		Assert.Equal(["task_entry_category,151 CALL", "task_entry_category,152 FILE"], await Stored<TaskEntryCategoryPacket>(x => $"{x.Id} {x.Final.ReferenceCode}"));
		// Status 161 is not completed and gives Active, while 162 is completed and gives Complete;
		// priority VeryLow comes out as Low.
		Assert.Equal([$"task_entry,181 Call Acme {TaskEntryPacketStage.Active} {TaskEntryPacketPriority.High}", $"task_entry,182 File brief {TaskEntryPacketStage.Complete} {TaskEntryPacketPriority.Low}"],
			await Stored<TaskEntryPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Stage} {x.Final.Priority}"));
		Assert.Equal(["task_entry,181 task_entry_category,151", "task_entry,182 task_entry_category,152"], await Stored<TaskEntryCategoryParticipatingEntityPacket>(x => $"{x.Final.Participant.Id} {x.Final.TaskEntryCategory.Id}"));
		// Each task is related to its client's party and to its matter, so task 181 gives party
		// 300 and matter 100.
		Assert.Equal(["task_entry,181 matter,100", "task_entry,181 party,300", "task_entry,182 matter,101", "task_entry,182 party,301"], await Stored<TaskEntryRelatedEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.RelatedTo.Id}"));
		Assert.Equal(["task_entry,181 user,11", "task_entry,182 user,12"], await Stored<TaskEntryAssignedToEntityPacket>(x => $"{x.Final.TaskEntry.Id} {x.Final.AssignedTo.Id}"));

		// The e-mails with their senders and the users they went to.
		Assert.Equal(["communication,191 Hello Hi there", "communication,192 Brief Attached"], await Stored<CommunicationPacket>(x => $"{x.Id} {x.Final.Subject} {x.Final.Body.Text}"));
		// The sender of each e-mail is listed with an empty reference code, and each recipient is
		// listed with its ParticipantType, so communication 191 gives sender user 11 and "To" for
		// user 12.
		Assert.Equal(["communication,191 user,11 ", "communication,191 user,12 To", "communication,192 user,11 Cc", "communication,192 user,12 "],
			await Stored<CommunicationParticipatingEntityPacket>(x => $"{x.Final.Communication.Id} {x.Final.Participant.Id} {x.Final.ReferenceCode}"));
	}
}
