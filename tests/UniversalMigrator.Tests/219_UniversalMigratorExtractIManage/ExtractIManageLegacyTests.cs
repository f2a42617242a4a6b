using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.IManage;

namespace UniversalMigrator.Tests.Extract.IManage;

/// <summary>
/// The legacy iManage extractor through its engine with every include on, reading its library
/// database through its own SQLite connection.
/// </summary>
public sealed class ExtractIManageLegacyTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Library = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.db");

	public void Dispose()
	{
		SqliteConnection.ClearAllPools();
		File.Delete(Library);
		Store.Dispose();
	}

	/// <summary>
	/// The library's tables whose query text is in the repository, two rows of each kind: users,
	/// categories and memberships, captions, file types, servers, document classes and subclasses,
	/// and the custom tables (1 holds clients, 2 their matters). The folder, location, access-log
	/// tables are there but empty: their columns are read under names that are not in the repository.
	/// </summary>
	private void FillLibrary()
	{
		using var Connection = new SqliteConnection($"Data Source={Library}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = string.Join(Environment.NewLine, [.. new[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 29 }.Select(x => $"CREATE TABLE CUSTOM{x} (ID TEXT, BIN01 TEXT, SUBJECT TEXT);"), """
			CREATE TABLE [User] (US_Id TEXT, US_UID INTEGER, US_FullName TEXT, US_Active TEXT, US_Phone TEXT, US_Phone_Ext TEXT, US_Fax TEXT, US_EmailAddress TEXT);
			INSERT INTO [User] VALUES ('ANN', 1, 'Ann Lee', 'Y', '555 0100', '12', '', 'ann@firm.example'), ('BOB', 2, 'Bob Stone', 'N', '', '', '', '');
			CREATE TABLE User_Category (UC_UID INTEGER, UC_Reference_Code TEXT, UC_Subject TEXT, UC_Active TEXT);
			INSERT INTO User_Category VALUES (7, 'PARTNERS', 'Partners', 'Y'), (8, 'STAFF', 'Staff', 'N');
			CREATE TABLE User_Category_List (US_UID INTEGER, UC_UID INTEGER);
			INSERT INTO User_Category_List VALUES (1, 7), (2, 8);
			CREATE TABLE CAPTN (SS_NUM INTEGER, KIND_ID INTEGER, SUBJECT TEXT, FIELD_NAME TEXT, LANGUAGE_ID INTEGER);
			INSERT INTO CAPTN VALUES (1, 7, 'Client', 'C1ALIAS', 1033), (2, 8, ' ', 'C2ALIAS', 1033), (3, 9, 'Court', 'C3ALIAS', 1036);
			CREATE TABLE File_Type (FT_Id TEXT, FT_Description TEXT, FT_DMS_Extension TEXT, FT_APP_Extension TEXT);
			INSERT INTO File_Type VALUES ('WORD', 'Word', 'DOC', 'docx'), ('ACROBAT', 'Acrobat', 'PDF', 'pdf');
			CREATE TABLE Document_Server (DS_Id TEXT, DS_Location TEXT, DS_Root_Path TEXT);
			INSERT INTO Document_Server VALUES ('DS1', 'Main', '/docs/main'), ('DS2', 'Archive', '/docs/archive');
			CREATE TABLE DOC_CLASS (DOC_CLASS_ID TEXT, NAME TEXT);
			INSERT INTO DOC_CLASS VALUES ('CORR', 'Correspondence'), ('PLEAD', 'Pleadings');
			CREATE TABLE DOC_SUBCLASS (DOC_CLASS_ID TEXT, SUBCLASS_ID TEXT, NAME TEXT);
			INSERT INTO DOC_SUBCLASS VALUES ('CORR', 'LETTER', 'Letter'), ('CORR', 'EMAIL', 'E-mail');
			CREATE TABLE CUSTOM1 (ID TEXT, BIN01 TEXT, SUBJECT TEXT);
			INSERT INTO CUSTOM1 VALUES ('C100', 'Y', 'Acme Ltd'), ('C200', 'N', 'Jane Roe');
			CREATE TABLE CUSTOM2 (ID TEXT, BIN01 TEXT, SUBJECT TEXT, CUSTOM1_ID TEXT);
			INSERT INTO CUSTOM2 VALUES ('M1', 'Y', 'Acme lease', 'C100'), ('M2', 'N', 'Roe estate', 'C200');
			CREATE TABLE CUSTOM30 (ID TEXT, BIN01 TEXT, SUBJECT TEXT, CUSTOM1_ID TEXT);
			CREATE TABLE CUSTOM31 (ID TEXT, BIN01 TEXT, SUBJECT TEXT, CUSTOM1_ID TEXT, CUSTOM2_ID TEXT);
			CREATE TABLE dft (omnifolderid INTEGER, parent INTEGER, omnidocnum INTEGER, omnidocversion INTEGER);
			CREATE TABLE iwov (omnifolderid INTEGER, omnidocnum INTEGER);
			CREATE TABLE foc (omnifolderid INTEGER, classid INTEGER, classname TEXT, dbowner TEXT, foldername TEXT, description TEXT);
			CREATE TABLE dftx (omnidocnum INTEGER, omnifolderID INTEGER);
			CREATE TABLE ACCESS_LOG (ACCESS_LOG_ID INTEGER);
			"""]);
		Command.ExecuteNonQuery();
	}

	[Fact]
	public async Task Extract_TheLibrary_ThroughTheEngine()
	{
		FillLibrary();
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Library}", ConnectionType = DatabaseConnectionType.Sqlite },
		});

		// The document-version query reads a table and columns whose names are not in the repository
		// (the DocumentFileVersion constants): the document agent stops there, before locations,
		// history, files and versions; folders read their columns under such names too.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException && x.Message.Contains("no such table: DocumentFileVersions"));

		using var Context = Store.Connect();
		// The ids are prefixed by the extractor's id prefixes, whose text is not in the repository, so
		// they read as the prefixes' names.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName, x.Final.Phone));
		Assert.Equal([(Frame.PrefixId("UserPerson", "ANN"), PacketStatus.Active, "Ann", "Lee", "555 0100 Ext: 12"), (Frame.PrefixId("UserPerson", "BOB"), PacketStatus.Inactive, "Bob", "Stone", "")], Users);
		var Categories = (await Context.DbSet<UserCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([(Frame.PrefixId("UserCategory", "PARTNERS"), "Partners", PacketStatus.Active), (Frame.PrefixId("UserCategory", "STAFF"), "Staff", PacketStatus.Inactive)], Categories.Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		Assert.Equal([(Categories[0].Id, Users.First().Id), (Categories[1].Id, Users.Last().Id)], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.UserCategory.Id, x.Final.Participant.Id)).Order());

		// Custom table 1 holds the clients, table 2 their matters.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.FullName).ToList();
		Assert.Equal([("Acme Ltd", "C100", PacketStatus.None), ("Jane Roe", "C200", PacketStatus.Disabled)], Contacts.Select(x => (x.Final.FullName, x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal([("Acme lease", PacketStatus.Active, Contacts[0].Id), ("Roe estate", PacketStatus.Inactive, Contacts[1].Id)], (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Final.Subject).Select(x => (x.Final.Subject, x.Final.Status, x.Final.ClientContact.Id)));

		// Document classes and their subclasses.
		var Classes = (await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).ToList();
		Assert.Equal(["Correspondence", "E-mail", "Letter", "Pleadings"], Classes.Select(x => x.Final.Subject).Order());

		// A field per custom column, named by its caption (English first, then any language); the
		// blank caption (the mistake) leaves the column's kind name. The picklist rows are presets.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).ToList();
		Assert.Equal(31, Definitions.Count);
		Assert.Equal(["Client", "Court", "Custom02"], Definitions.Select(x => x.Final.Subject).Where(x => x is "Client" or "Court" or "Custom02").Order());
		Assert.Equal([("Acme lease", PacketStatus.Active), ("Acme Ltd", PacketStatus.Active), ("Jane Roe", PacketStatus.Archived), ("Roe estate", PacketStatus.Archived)], (await Context.DbSet<CustomFieldPresetPacket>().ToListAsync()).Select(x => (x.Final.Subject, x.Final.Status)).Order());
	}
}
