/*
 * Builds a throwaway SQLite database in the constructor, runs the SyleTec extractor over it once,
 * and checks the packets the extractor writes into the test store. The nested Database answers
 * some record sets with fixed in-memory rows and others by running hand-written select lists, then
 * appends the base class's sources after its own. The options and the Database share one
 * Target_Database, so the substituted select lists and the remaining sources read the same tables
 * the constructor created. Dispose releases pooled SQLite connections before deleting the file,
 * and the assertions read the store only after the run completes.
 */
using System.Data;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.SyleTec;
using Legacy = UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Tests.Extract.SyleTec;

/// <summary>
/// The SyleTec extractor over a SQLite database the test builds with the tables its own queries
/// name (contacts and aliases, notes and diary entries, practice areas, offices, addresses, users,
/// their categories and departments, rate classes, customer roles, invoices, activity statuses,
/// matters with their practice area and status tables). The rest are handed
/// in place of their queries: the name tables' queries (`column.QUERY_*`) and the custom field,
/// document category and gender queries (`Sql.Fields.*`) are in text tables that are not in this
/// repository; the chart of accounts, account category and contact role queries call the product's
/// server functions, so their select lists run over SQLite with those calls read as columns of
/// their aliases, through the records' own parsers.
/// </summary>
public sealed class ExtractSyleTecTests : IDisposable
{
	/// <summary>
	/// A fresh store per test instance; the run writes packets into it, Extract_Everything reads
	/// them back through Connect, and Dispose releases it.
	/// </summary>
	private readonly TestStore Store = new();
	/// <summary>
	/// A GUID in "N" format (32 hex digits, no hyphens) gives each instance its own file under the
	/// temp folder, so two instances never share one database.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"syletec-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// xUnit builds a new instance for each test, so every run starts from this exact data set and
	/// nothing is left over from an earlier test.
	/// </summary>
	public ExtractSyleTecTests()
	{
		// Microsoft.Data.Sqlite creates the file on open when it does not exist, which is how the
		// empty database comes into being here.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// Columns carry no declared types, which SQLite accepts, so each value is stored as
		// written. Some rows point at missing rows on purpose: diary entry 10 names note 99 and
		// one phone link names address 99; the assertions expect both to produce nothing. Name ids
		// line up with the in-memory Name rows: contacts 1 and 6 have contact rows, client 2 has
		// none, matters are 3 and 8, and users are 7 and 9.
		Command.CommandText = """
			CREATE TABLE contact (id, title, employer, first_name, middle_name, last_name, gender_id);
			INSERT INTO contact VALUES (1, 'Director', 'Acme Ltd', 'Ann', NULL, 'Lee', 2), (6, NULL, 'Dow LLC', 'Cy', 'J', 'Dow', 1);
			CREATE TABLE contact_alias (id, parent_id, description);
			INSERT INTO contact_alias VALUES (1, 1, 'Annie'), (2, 6, 'CJ');
			CREATE TABLE note (recid, namerecid, subject, notes, createby, updateby, createdt, updatedt);
			INSERT INTO note VALUES (5, 3, 'Call', 'Spoke to Ann', 7, 7, '2024-05-01 09:00:00', '2024-05-01 09:00:00'), (6, 1, 'Lunch', 'Met Ann', 9, 9, '2024-05-03 12:00:00', '2024-05-03 12:00:00');
			CREATE TABLE notedirectory (recid, parentid, userid, ndEntryDate, description);
			INSERT INTO notedirectory VALUES (9, 5, 7, '2024-05-02 10:00:00', 'Follow-up sent'), (10, 99, 7, '2024-05-02 11:00:00', 'Lost'), (11, 6, 9, '2024-05-04 10:00:00', 'Thanked');
			CREATE TABLE mat_practicearea (Id, Code, Created, CreatedBy, Updated, UpdatedBy, Description);
			INSERT INTO mat_practicearea VALUES (4, 'FAM', '2024-01-01', 7, '2024-01-01', 7, 'Family'), (14, 'RE', '2024-01-01', 7, '2024-01-01', 7, 'Real estate');
			CREATE TABLE office (recid, activeFlag, description, createby, updateby, createdt, updatedt);
			INSERT INTO office VALUES (1, 1, 'Austin', 7, 7, '2024-01-01', '2024-01-01'), (2, 0, 'Dallas', 7, 7, '2024-01-01', '2024-01-01');
			CREATE TABLE phoneaddress (recid, type, number, extension);
			INSERT INTO phoneaddress VALUES (1, 'Work', '555-0100', '12'), (2, 'Home', '555-0200', NULL);
			CREATE TABLE phoneaddressname (namerecid, isdefault, addrrecid);
			INSERT INTO phoneaddressname VALUES (1, 1, 1), (6, 0, 2), (6, 0, 99);
			CREATE TABLE mat_postaladdress (Id, Type, AttentionTo, Line1, City, State, Zip, Country);
			INSERT INTO mat_postaladdress VALUES (1, 'Home', 'Ann', '1 Main St', 'Austin', 'TX', '78701', 'US'), (2, 'Work', '', '2 Oak Ave', 'Dallas', 'TX', '75201', 'US');
			CREATE TABLE mat_postaladdressnamelink (NameId, IsDefault, PostalAddressId);
			INSERT INTO mat_postaladdressnamelink VALUES (1, 1, 1), (6, 0, 2);
			CREATE TABLE WebAddress (Id, Type, WebAddress);
			INSERT INTO WebAddress VALUES (1, 'Work', 'ann@lee.test'), (2, 'Home', 'cy@dow.test');
			CREATE TABLE WebAddressNameLink (EntityId, IsDefault, AddressId);
			INSERT INTO WebAddressNameLink VALUES (1, 1, 1), (6, 0, 2);
			CREATE TABLE mat_rateclass (Id, Code, Description, IsActive, Created, Updated, CreatedBy, UpdatedBy);
			INSERT INTO mat_rateclass VALUES (1, 'STD', 'Standard', 1, '2024-01-01', '2024-01-01', 7, 7), (2, 'DIS', 'Discount', 0, '2024-01-01', '2024-01-01', 7, 7);
			CREATE TABLE mat_user (Id, UserCategoryId, DepartmentId, OfficeId, Title, FirstName, MiddleName, LastName, PhoneWork, PhoneHome, PhoneCell, Email, UserName);
			INSERT INTO mat_user VALUES (7, 1, 1, 1, 'Partner', 'Sam', NULL, 'Poe', '555-0700', NULL, NULL, 'sam@firm.test', 'spoe'), (9, 2, 2, 2, 'Clerk', 'Tia', NULL, 'Roe', '555-0900', NULL, NULL, 'tia@firm.test', 'troe');
			CREATE TABLE UserCategory (Id, Code, Description, Created, ModifiedDate, CreatedById, ModifiedById);
			INSERT INTO UserCategory VALUES (1, 'ATT', 'Attorneys', '2024-01-01', '2024-01-01', 7, 7), (2, 'STF', 'Staff', '2024-01-01', '2024-01-01', 7, 7);
			CREATE TABLE UserDepartment (Id, Active, Code, Description, Created, ModifiedDate, CreatedById, ModifiedById);
			INSERT INTO UserDepartment VALUES (1, 1, 'LIT', 'Litigation', '2024-01-01', '2024-01-01', 7, 7), (2, 0, 'TAX', 'Tax', '2024-01-01', '2024-01-01', 7, 7);
			CREATE TABLE identities_customer_role (id, is_active, ref_code, description, date_created, date_modified);
			INSERT INTO identities_customer_role VALUES (1, 1, 'ATT', 'Attorney', '2024-01-01', '2024-01-01'), (2, 0, 'PAR', 'Paralegal', '2024-01-01', '2024-01-01');
			CREATE TABLE identities_contact_role (id, is_active, ref_code, description, creator_user_id, modified_user_id, date_created, date_modified);
			INSERT INTO identities_contact_role VALUES (1, 1, 'HEIR', 'Heir', 7, 7, '2024-01-01', '2024-01-01'), (2, 0, 'WIT', 'Witness', 7, 9, '2024-01-01', '2024-01-01');
			CREATE TABLE chart_of_account (id, chart_of_account_category_id, is_active, ref_code, description, date_created, date_modified, creator_user_id, modified_user_id);
			INSERT INTO chart_of_account VALUES (1, 1, 1, '1000', 'Cash', '2024-01-01', '2024-01-01', 7, 7), (2, 2, 0, '4000', 'Fees', '2024-01-01', '2024-01-01', 7, 9);
			CREATE TABLE chart_of_account_category (id, ref_code, description, date_created, date_modified, creator_user_id, modified_user_id);
			INSERT INTO chart_of_account_category VALUES (1, 'A', 'Assets', '2024-01-01', '2024-01-01', 7, 7), (2, 'I', 'Income', '2024-01-01', '2024-01-01', 7, 9);
			CREATE TABLE ca_invoice (entry_Invoice_ID, entry_Invoice_Activity_Type, entry_Invoice_Adjusted, entry_Invoice_Amount, entry_Invoice_Date_Entered, entry_Invoice_Date_Issued,
				entry_Invoice_DocumentNumber, entry_Invoice_Entity_ID, entry_Invoice_Notes, entry_Invoice_Status, createdAt, updatedAt, createdById, updatedById);
			INSERT INTO ca_invoice VALUES (20, 1, 0, 150.5, '2024-03-01', '2024-03-02', 'INV-20', 3, 'March', 6, '2024-03-01', '2024-03-01', 7, 7),
				(21, 1, 0, 80, '2024-04-01', '2024-04-02', 'INV-21', 1, 'April', 10, '2024-04-01', '2024-04-01', 7, 7);
			CREATE TABLE ActivityStatus (Id, ReferenceCode);
			INSERT INTO ActivityStatus VALUES (6, 'PAID'), (10, 'VOID');
			CREATE TABLE ca_matter (entry_Matter_ID, relationship_TimeKeeper);
			INSERT INTO ca_matter VALUES (3, 1), (8, 1);
			CREATE TABLE ca_timekeeper (entry_Timekeeper_ID);
			INSERT INTO ca_timekeeper VALUES (1);
			CREATE TABLE ca_matter_practice_area (cat_Matter_Practice_Area_ID, relationship_Matter);
			INSERT INTO ca_matter_practice_area VALUES (4, 3), (14, 8);
			CREATE TABLE ca_matter_status (relationship_Matter, cat_Matter_status, catd_Matter_Status_Date);
			INSERT INTO ca_matter_status VALUES (3, 1, '2024-01-01'), (3, 2, '2024-02-01'), (8, 1, '2024-01-01');
			CREATE TABLE cat_matter_status (cat_Matter_Status_ID, relationship_Practice_Area, cat_Matter_Funding, relationship_Matter_Closing);
			INSERT INTO cat_matter_status VALUES (1, 1, 1, 1), (2, 1, 1, 1);
			CREATE TABLE cat_practice_area (cat_Practice_Area_ID);
			INSERT INTO cat_practice_area VALUES (1);
			CREATE TABLE cat_matter_funding (cat_Matter_Funding_ID);
			INSERT INTO cat_matter_funding VALUES (1);
			CREATE TABLE cat_matter_closing (cat_Matter_Closing_ID);
			INSERT INTO cat_matter_closing VALUES (1);
			""";
		// One command carries every CREATE and INSERT; Microsoft.Data.Sqlite runs the statements
		// in the text one after another.
		Command.ExecuteNonQuery();
	}

	/// <summary>
	/// The store is released first, then the database file is removed.
	/// </summary>
	public void Dispose()
	{
		Store.Dispose();
		// Pooled connections would otherwise keep the file open, and on Windows File.Delete fails
		// while a handle is still open.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// Serves as the creation and update time of the in-memory custom field definitions and
	/// document categories.
	/// </summary>
	private static readonly DateTime Day = new(2024, 1, 1);

	/// <summary>
	/// Builds a name row with user 7 as creator and updater and no timestamps. Parent becomes
	/// ParentNameId: matters 3 and 8 get parents 1 and 2, and the matter assertion expects exactly
	/// those ids as their client contacts.
	/// </summary>
	private static Legacy.Name Name(long Id, Legacy.NameType Type, string Code, string Subject, bool IsActive, long? Parent = null) => new()
	{
		Id = Id, Type = Type, IsActive = IsActive, ParentNameId = Parent, ReferenceCode = Code, Subject = Subject, Description = null,
		Created_By = 7, Updated_By = 7, Created_At = null, Updated_At = null,
	};

	/// <summary>
	/// Supplies the extractor's record sources, replacing some with test rows and keeping the base
	/// class's sources for the others.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		/// <summary>
		/// Wraps fixed values as an async sequence; the connection, its type and the token passed
		/// to the source are ignored.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		// The rows of a query's own select list, read by the record's own parser.
		private static IAsyncEnumerable<T> Select<T>(string Connection, DatabaseConnectionType Type, string Query, CancellationToken Token)
			=> LegacyParser.ListAsync(Connection, Type, typeof(T).GetMethod("Parser", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		/// <summary>
		/// Each entry is a lambda taking the connection, its type and a token and returning the
		/// rows of one record type.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				// The client without a contact row keeps empty name parts.
				{ (Connection, Type, Token) => Rows(Name(1, Legacy.NameType.Contact, "C-1", "Ann Lee", true), Name(2, Legacy.NameType.Client, "C-2", "Bolt Inc", false), Name(6, Legacy.NameType.Vendor, "V-6", "Cy Dow", true),
					Name(3, Legacy.NameType.Matter, "M-3", "Lee estate", true, 1), Name(8, Legacy.NameType.Matter, "M-8", "Bolt lease", false, 2),
					Name(7, Legacy.NameType.Employee, "E-7", "Sam Poe", true), Name(9, Legacy.NameType.Employee, "E-9", "Tia Roe", false)) },
				{ (Connection, Type, Token) => Rows(new Legacy.NameRelatedName { Id = (3, 1), ParentNameId = 3, ChildNameId = 1, ContactRoleId = 1, Role = "Executor" },
					new Legacy.NameRelatedName { Id = (8, 6), ParentNameId = 8, ChildNameId = 6, ContactRoleId = null, Role = "Landlord" }) },
				{ (Connection, Type, Token) => Select<Legacy.ContactRole>(Connection, Type, "SELECT [id], [is_active], [ref_code] AS [referenceCode], [description] AS [subject], creator_user_id, modified_user_id, [date_created], [date_modified] FROM [identities_contact_role]", Token) },
				{ (Connection, Type, Token) => Rows(new Legacy.NameRelatedUser { Id = (3, 7), ParentNameId = 3, ChildUserId = 7, CustomerRoleId = 1 }, new Legacy.NameRelatedUser { Id = (8, 9), ParentNameId = 8, ChildUserId = 9, CustomerRoleId = 2 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.NameOriginatingName { Id = 1, DetailId = 1, ParentNameId = 3, ChildNameId = 7, Percent = 0.5m }, new Legacy.NameOriginatingName { Id = 2, DetailId = 2, ParentNameId = 8, ChildNameId = 9, Percent = 1m }) },
				{ (Connection, Type, Token) => Rows(new Legacy.NameResponsibleName { Id = 1, DetailId = 1, ParentNameId = 3, ChildNameId = 9, Percent = 1m }, new Legacy.NameResponsibleName { Id = 2, DetailId = 2, ParentNameId = 8, ChildNameId = 7, Percent = 1m }) },
				{ (Connection, Type, Token) => Select<Legacy.ChartOfAccount>(Connection, Type, "SELECT [id], [chart_of_account_category_id], [is_active], [ref_code], [description], [date_created], [date_modified], creator_user_id, modified_user_id FROM [chart_of_account]", Token) },
				{ (Connection, Type, Token) => Select<Legacy.ChartOfAccountCategory>(Connection, Type, "SELECT [id], [ref_code], [description], [date_created], [date_modified], creator_user_id, modified_user_id FROM [chart_of_account_category]", Token) },
				// The data type rows' ids are the legacy type codes: 5 is a string, 6 a lookup.
				{ (Connection, Type, Token) => Select<Legacy.CustomFieldDataType>(Connection, Type, "SELECT 5 AS [Id], 'String' AS [Description] UNION ALL SELECT 6, 'Lookup'", Token) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.CustomFieldDefinition { Id = 30, DatatypeId = 5, NameType = Legacy.NameType.Contact, DisplayOrder = 1, ReferenceCode = "HOBBY", Description = "Hobby", PresetOptions = null!, Created_By = 7, Updated_By = 7, Created_At = Day, Updated_At = Day },
					new Legacy.CustomFieldDefinition { Id = 31, DatatypeId = 6, NameType = Legacy.NameType.Matter, DisplayOrder = 2, ReferenceCode = "COURT", Description = "Court",
						PresetOptions = new() { PresetItems = [new() { Subject = "District" }, new() { Subject = "Supreme" }] }, Created_By = 7, Updated_By = 7, Created_At = Day, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(new Legacy.CustomFieldValue { Id = (30, 1), EntityId = 1, Value = "Chess" }, new Legacy.CustomFieldValue { Id = (31, 3), EntityId = 3, Value = "Supreme" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.DocumentCategory { Id = 1, ReferenceCode = "PLD", Description = "Pleadings", Created_By = 7, Updated_By = 7, Created_At = Day, Updated_At = Day },
					new Legacy.DocumentCategory { Id = 2, ReferenceCode = "COR", Description = "Letters", Created_By = 7, Updated_By = 7, Created_At = Day, Updated_At = Day }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Gender { Id = 1, Subject = "Male" }, new Legacy.Gender { Id = 2, Subject = "Female" }) },
			};
			// The base class's sources go into the same list after the test's own entries.
			Sources.AddRange(base.GetSources());
			// The combined list becomes the set of sources the run reads from.
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_Everything()
	{
		// Points the target at the SQLite file with the Sqlite connection type and leaves the time
		// zone at its defaults.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new(),
		});
		// The Database gets the same Target_Database, so its Select sources query the file the
		// constructor built; a new RunLog serves as the logger.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		// Each assertion orders its tuples so the check does not depend on the order rows come
		// back from the store. Ids are strings, so "14" sorts before "4" and "11" before "5".
		using var Context = Store.Connect();
		// A name with a contact row takes its parts from that row; an inactive one is deleted.
		Assert.Equal([("1", "C-1", "Ann", "Lee", ContactPacketKind.ACTUAL, PacketStatus.Active), ("2", "C-2", "", "", ContactPacketKind.RESOLVED, PacketStatus.Deleted), ("6", "V-6", "Cy", "Dow", ContactPacketKind.ACTUAL, PacketStatus.Active)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Kind, x.Final.Status)).Order());
		// Each contact-like name takes the category named after its NameType; the matter names (3,
		// 8) and the employee names (7, 9) get no contact category.
		Assert.Equal([("1", "Contact"), ("2", "Client"), ("6", "Vendor")], (await Context.DbSet<ContactCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.ContactCategory.Id)).Order());
		// One category for each contact-like name type present in the name rows, and no others.
		Assert.Equal(["Client", "Contact", "Vendor"], (await Context.DbSet<ContactCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		// An address link to an unknown address makes no record.
		Assert.Equal([("1", "ann@lee.test", true), ("6", "cy@dow.test", false)], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Value, x.Final.IsPrimary)).Order());
		// Contact 6 has two phone links, but the one to address 99 finds no phoneaddress row, so
		// only the 555-0200 number is kept; IsPrimary follows the link's isdefault flag.
		Assert.Equal([("1", "555-0100", true), ("6", "555-0200", false)], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.PhoneNumber, x.Final.IsPrimary)).Order());
		// The postal links carry IsDefault 1 for Ann's Austin address and 0 for Cy Dow's Dallas
		// address.
		Assert.Equal([("1", "1 Main St", "Austin"), ("6", "2 Oak Ave", "Dallas")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Street1, x.Final.City)).Order());

		// The fixed fields of the static data with their values (employer, title, gender preset,
		// alias, department preset), the custom fields with their pick list's presets, and their
		// values on their contacts and matters.
		Assert.Equal([("30", "Hobby", CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.ContactPacket), ("31", "Court", MigrationDbContextTables.CustomFieldPresetPacket, MigrationDbContextTables.MatterPacket),
			(CustomFieldDefinitionPacketNames.Department, "", CustomFieldDefinitionPacketKind.DropDown, MigrationDbContextTables.UserPacket), (CustomFieldDefinitionPacketNames.Employer_Name, "", CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.ContactPacket),
			(CustomFieldDefinitionPacketNames.Gender, "", CustomFieldDefinitionPacketKind.DropDown, MigrationDbContextTables.ContactPacket), (CustomFieldDefinitionPacketNames.Job_Title, "", CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.ContactPacket),
			(CustomFieldDefinitionPacketNames.Name_Nickname, "", CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Kind, x.Final.Parent.Type)).Order());
		// Fixed-field presets are keyed by the definition name and the source row's id, for
		// example the Department definition and "1" for Litigation.
		string Preset(string Definition, string Id) => Frame.AggregateId(Definition, Id);
		// Court presets are keyed in three parts: definition 31, the matter table name, and the
		// preset's subject, not a row id.
		string CourtPreset(string Subject) => Frame.AggregateId("31", MigrationDbContextTables.MatterPacket, Subject);
		// Six presets in all: two from the COURT definition's PresetItems, two from UserDepartment
		// (department 2 still counts although it is inactive), and two from the in-memory Gender
		// rows.
		Assert.Equal([(CourtPreset("District"), "District"), (CourtPreset("Supreme"), "Supreme"), (Preset(CustomFieldDefinitionPacketNames.Department, "1"), "Litigation"), (Preset(CustomFieldDefinitionPacketNames.Department, "2"), "Tax"),
			(Preset(CustomFieldDefinitionPacketNames.Gender, "1"), "Male"), (Preset(CustomFieldDefinitionPacketNames.Gender, "2"), "Female")],
			(await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Contact 1's gender_id 2 resolves to the Female preset and contact 6's gender_id 1 to
		// Male. Contact 6 gets no Job_Title value because its title is NULL. Client 2 has no
		// contact row and gets no values. Matter 3's "Supreme" becomes its court preset id, and
		// each user's department comes from mat_user.DepartmentId.
		Assert.Equal([("1", "30", "Chess"), ("1", CustomFieldDefinitionPacketNames.Employer_Name, "Acme Ltd"), ("1", CustomFieldDefinitionPacketNames.Gender, Preset(CustomFieldDefinitionPacketNames.Gender, "2")), ("1", CustomFieldDefinitionPacketNames.Job_Title, "Director"),
			("1", CustomFieldDefinitionPacketNames.Name_Nickname, "Annie"), ("3", "31", CourtPreset("Supreme")), ("6", CustomFieldDefinitionPacketNames.Employer_Name, "Dow LLC"), ("6", CustomFieldDefinitionPacketNames.Gender, Preset(CustomFieldDefinitionPacketNames.Gender, "1")),
			("6", CustomFieldDefinitionPacketNames.Name_Nickname, "CJ"), ("7", CustomFieldDefinitionPacketNames.Department, Preset(CustomFieldDefinitionPacketNames.Department, "1")), ("9", CustomFieldDefinitionPacketNames.Department, Preset(CustomFieldDefinitionPacketNames.Department, "2"))],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.CustomFieldDefinition.Id, x.Final.Value)).Order());

		// Matters take their code and subject from their name rows and their clients from the
		// parent names; their contacts (with the contact role before the row's own role) and users
		// (with the customer role, or as originating or responsible attorney) take part.
		Assert.Equal([("3", "M-3", "Lee estate", "1", "4", PacketStatus.Active), ("8", "M-8", "Bolt lease", "2", "14", PacketStatus.Completed)],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id, x.Final.Status)).Order());
		// Practice areas come from mat_practicearea; ca_matter_practice_area links matter 3 to
		// area 4 and matter 8 to area 14, as the matter assertion above expects.
		Assert.Equal([("14", "RE", "Real estate"), ("4", "FAM", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)).Order());
		// Contact 1 on matter 3 has contact role 1 ("Heir") followed by its own role ("Executor").
		// Contact 6 has no contact role, so "Landlord" stays alone. Users take the customer role's
		// description, so user 9 becomes "Paralegal" even though that role is inactive. User 7
		// appears twice on matter 3, once as "Attorney" and once as originating attorney.
		Assert.Equal([("3", "1", "Heir Executor"), ("3", "7", "Attorney"), ("3", "7", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("3", "9", CustomFieldDefinitionPacketNames.ResponsibleAttorney),
			("8", "6", "Landlord"), ("8", "7", CustomFieldDefinitionPacketNames.ResponsibleAttorney), ("8", "9", CustomFieldDefinitionPacketNames.OriginatingAttorney), ("8", "9", "Paralegal")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// Notes sit on their matters or contacts, and their diary entries beside them; an entry
		// without its note is left out.
		Assert.Equal([("11", "Thanked", "1", MigrationDbContextTables.ContactPacket), ("5", "Spoke to Ann", "3", MigrationDbContextTables.MatterPacket), ("6", "Met Ann", "1", MigrationDbContextTables.ContactPacket), ("9", "Follow-up sent", "3", MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id.Split(',')[^1], x.Final.Description.Text, x.Final.Parent.Id, x.Final.Parent.Type)).Order());

		// Invoices take their status from the activity status and link to their matter or contact.
		Assert.Equal([("20", "INV-20", PacketStatus.Active, 150.5m), ("21", "INV-21", PacketStatus.Archived, 80m)], (await Context.DbSet<ArInvoicePacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.Total.Override)).Order());
		// entry_Invoice_Entity_ID 3 is a matter name and 1 a contact name, and each invoice is
		// related to the record of that kind.
		Assert.Equal([("20", "3", MigrationDbContextTables.MatterPacket), ("21", "1", MigrationDbContextTables.ContactPacket)], (await Context.DbSet<ArInvoiceRelatedEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.RelatedTo.Id, x.Final.RelatedTo.Type)).Order());
		// Each account's Kind is its category's description, found through
		// chart_of_account_category_id; an account with is_active 0 is expected as Archived.
		Assert.Equal([("1", "1000", "Cash", "Assets", PacketStatus.Active), ("2", "4000", "Fees", "Income", PacketStatus.Archived)], (await Context.DbSet<GlCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.Kind, x.Final.Status)).Order());
		// Subjects come from the rows' Description, so category 2 is expected as "Letters" and not
		// by its code "COR".
		Assert.Equal([("1", "Pleadings"), ("2", "Letters")], (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());

		// Users with their categories and offices; rate classes.
		Assert.Equal([("7", "E-7", "spoe", PacketStatus.Active), ("9", "E-9", "troe", PacketStatus.Inactive)], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.UserName, x.Final.Status)).Order());
		// User categories take their subject from UserCategory.Description.
		Assert.Equal([("1", "Attorneys"), ("2", "Staff")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// mat_user.UserCategoryId places user 7 in category 1 and user 9 in category 2.
		Assert.Equal([("1", "7"), ("2", "9")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());
		// Office 2 has activeFlag 0 and is expected as Archived, while an inactive rate class
		// below is expected as Inactive.
		Assert.Equal([("1", "Austin", PacketStatus.Active), ("2", "Dallas", PacketStatus.Archived)], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
		// Office membership follows mat_user.OfficeId, one office per user.
		Assert.Equal([("1", "7"), ("2", "9")], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)).Order());
		// Rate class 2 has IsActive 0, so it is expected as Inactive.
		Assert.Equal([("1", "Standard", PacketStatus.Active), ("2", "Discount", PacketStatus.Inactive)], (await Context.DbSet<RateClassPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Status)).Order());
	}
}
