/*
 * Runs the GoldMine extract against a fresh SQLite file that the constructor fills with the user,
 * custom field, view, picklist and calendar history tables. The nested Database puts in-memory
 * contacts, e-mail addresses, notes and history rows ahead of the base class's sources. The test
 * then checks the packets written to the store. Dispose must clear the SQLite pools before
 * deleting the file.
 */
using System.Text;
using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.GoldMine;
using Legacy = UniversalMigrator.Extract.GoldMine.Legacy;

namespace UniversalMigrator.Tests.Extract.GoldMine;

/// <summary>
/// The GoldMine extractor over a SQLite database the test builds with the tables its queries name
/// (users, custom field definitions, views and picklists, the calendar history). The contact, note,
/// history and e-mail queries are in text tables that are not in this repository, so their rows
/// are handed to the database in place of those queries.
/// </summary>
public sealed class ExtractGoldMineTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// A new file name per test instance, so each run starts from a database holding only the
	/// constructor's rows.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"goldmine-{Guid.NewGuid():N}.sqlite");

	/// <summary>
	/// Builds the tables before any run, since the engine reads them through
	/// Options.Target_Database. ACFIELD is created but left empty, so there are no picklist values.
	/// </summary>
	public ExtractGoldMineTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// ACODEREF holds two memo fields. F1 sits on column UHOBBY, and F2's own label is "Hobby".
		// The view V1 with label Hobby points at UHOBBY, which ties it to F1.
		Command.CommandText = """
			CREATE TABLE ASUSER (COLUMN_RECORD_ID, COLUMN_USER_NAME, COLUMN_USER_NAME2, COLUMN_USER_EMAIL);
			INSERT INTO ASUSER VALUES ('R1', 'ALEE', 'Ann Lee', ' ;ann@lee.test'), ('R2', 'BRAY', 'Bob Ray', 'bob@ray.test');
			CREATE TABLE ACODEREF (COLUMN_FIELD_ID, FIELDNUMBER, FIELDTYPE, FIELDDEF, FIELDDEF1, COLUMN_FIELD_TABLE, COLUMN_FIELD_COLUMN);
			INSERT INTO ACODEREF VALUES ('F1', 1, 'M', 'UFIELD1', 'Interests', 'CONTACT2', 'UHOBBY'), ('F2', 0, 'M', 'UFIELD2', 'Hobby', 'CONTACT2', 'UOTHER');
			CREATE TABLE ASIXVIEW (COLUMN_FIELD_ID, TABLENAME, VIEWNAME, LABEL, DBFIELD, EXPRESSION);
			INSERT INTO ASIXVIEW VALUES ('V1', 'CONTACT', 'Main', 'Hobby', 'UHOBBY', '');
			CREATE TABLE ACFIELD (COLUMN_PICKLIST_ID, COLUMN_PICKLIST_LABEL, COLUMN_PICKLIST_VALUE);
			CREATE TABLE history (recid, calltype, userid, contactid, calllog BLOB, calldes, startdt, calltime, duration, location, callid,
				created, trancreate, updated, tranupdate, update_user);
			INSERT INTO history VALUES ('H1', 'A', 'ALEE', 'C1', CAST('Menu: fish' AS BLOB), 'Text', '2024-03-01', '12:00', '90', 'Cafe', 'Lunch with Cy',
				'2024-02-01', '09:00', '2024-02-02', '10:00', 'ALEE'),
				('H2', 'A', 'BRAY', 'C2', CAST('Agenda' AS BLOB), 'Text', '2024-03-02', '09:30', '30', 'Office', 'Call with Eve',
				'2024-02-01', '09:00', '2024-02-02', '10:00', 'BRAY');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled SQLite connections can keep the file open, and File.Delete fails on an open file.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The one timestamp shared by every in-memory contact, note and history row.
	/// </summary>
	private static readonly DateTime Day = new(2024, 3, 1);

	/// <summary>
	/// A legacy database whose contact, e-mail, note and history queries yield fixed rows rather
	/// than reading SQL.
	/// </summary>
	private sealed class Database : Legacy.LegacyDatabase
	{
		/// <summary>
		/// Wraps the given rows as the async stream each source delegate returns. The delegate's
		/// connection, type and token are ignored.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			// Each entry yields rows of one legacy type. C2 has no company, title, fax or address,
			// so it adds only a phone, an e-mail and a note. Y2 holds only "Variables:".
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.Contact1
				{
					Id = "C1", Company = "Dow Inc", Contact = "Cy Dow", LastName = "Dow", Department = "", Title = "CEO",
					Phone1 = "555-0100", Phone2 = "", Phone3 = "", Fax1 = "555-0199", Phone1_Type = "", Phone2_Type = "", Phone3_Type = "", Fax1_Type = "",
					Address_Street1 = "1 Main St", Address_Street2 = "", Address_Street3 = "", Address_City = "Austin", Address_Region = "TX",
					Address_PostalCode = "78701", Address_Country = "", Contact_Source = "", Contact_Type = "", Contact_Stage = "", Notes = "",
					Created_At = Day, Updated_At = Day, Created_By = "ALEE", Updated_By = "ALEE",
				}, new Legacy.Contact1
				{
					Id = "C2", Company = "", Contact = "Eve Poe", LastName = "Poe", Department = "", Title = "",
					Phone1 = "555-0200", Phone2 = "", Phone3 = "", Fax1 = "", Phone1_Type = "", Phone2_Type = "", Phone3_Type = "", Fax1_Type = "",
					Address_Street1 = "", Address_Street2 = "", Address_Street3 = "", Address_City = "", Address_Region = "",
					Address_PostalCode = "", Address_Country = "", Contact_Source = "", Contact_Type = "", Contact_Stage = "", Notes = "",
					Created_At = Day, Updated_At = Day, Created_By = "BRAY", Updated_By = "BRAY",
				}) },
				{ (Connection, Type, Token) => Rows(new Legacy.ContactEmailAddress { Id = "E1", ContactId = "C1", Value = "cy@dow.test" }, new Legacy.ContactEmailAddress { Id = "E2", ContactId = "C2", Value = "eve@poe.test" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.ContactNote
				{
					Id = "N1", ContactId = "C1", Content = "<p>Prefers <b>mail</b></p>", ContentType = "Html",
					Created_At = Day, Updated_At = Day, Created_By = "ALEE", Updated_By = "ALEE",
				}, new Legacy.ContactNote
				{
					Id = "N2", ContactId = "C2", Content = "Met at the fair", ContentType = "",
					Created_At = Day, Updated_At = Day, Created_By = "BRAY", Updated_By = "BRAY",
				}) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.ContactHistory { Id = "Y1", ContactId = "C1", Date = Day, Content = "Called back", ContentType = "", Created_At = Day, Updated_At = Day, Created_By = "ALEE", Updated_By = "ALEE" },
					new Legacy.ContactHistory { Id = "Y2", ContactId = "C1", Date = Day, Content = "Variables:", ContentType = "", Created_At = Day, Updated_At = Day, Created_By = "ALEE", Updated_By = "ALEE" }) },
			};
			// The base sources follow the test's own, so the queries with no in-memory rows still
			// read the SQLite tables.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// Turns on every include. It points the target at the test's file and limits the custom field
	/// definitions to the one named "Hobby".
	/// </summary>
	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_ContactCustomFieldDefinitionNames = new() { Value = ["Hobby"] },
	});

	/// <summary>
	/// Passes the Database bound to the same target, with a predicate that selects SqliteException.
	/// </summary>
	[Fact]
	public async Task Extract_UsersContactsNotesFieldsAndCalendar()
	{
		// The custom field values' query is in a text table that is not in this repository
		// (`a.ak`), so its reading fails on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		// Users are keyed by their user name, not by the record id. "Ann Lee" splits into first
		// and last name at the space.
		using var Context = Store.Connect();
		// The blank entry of the e-mail list is dropped.
		Assert.Equal([("ALEE", "Ann", "Lee", "ann@lee.test"), ("BRAY", "Bob", "Ray", "bob@ray.test")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Email)).Order());
		// Each contact's name is split the same way, so "Cy Dow" gives Cy and Dow.
		Assert.Equal([("C1", "Cy", "Dow"), ("C2", "Eve", "Poe")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName)).Order());
		// A phone slot without a type takes its slot's place; the fax its kind.
		Assert.Equal([("555-0100", AddressPacketLocation.Work, PhoneAddressPacketKind.Phone), ("555-0199", AddressPacketLocation.Home, PhoneAddressPacketKind.Fax), ("555-0200", AddressPacketLocation.Work, PhoneAddressPacketKind.Phone)],
			(await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => (x.Final.PhoneNumber, x.Final.Location, x.Final.Kind)).Order());
		// Each address is parented to the contact named in its ContactId.
		Assert.Equal([("cy@dow.test", "C1"), ("eve@poe.test", "C2")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)).Order());

		// An HTML note keeps its HTML and gets its text; a history entry of only "Variables:" makes
		// no note.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Description.Text.Trim())).ToList();
		// The text is trimmed before comparing, so only the visible words of the HTML note are
		// checked.
		Assert.Equal([("N1", "Prefers mail"), ("N2", "Met at the fair"), ("Y1", "Called back")], Notes);

		// The title and employer become fixed custom fields; the named field is found through the
		// view whose label it has, and its memo type makes it a text area.
		var Definitions = (await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Kind));
		// F1 is expected and F2 is not, although F2's own label is "Hobby": the match runs through
		// the view's DBFIELD, UHOBBY.
		Assert.Equal([(CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine), ("F1", "Hobby", CustomFieldDefinitionPacketKind.TextArea),
			(CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketKind.TextLine)], Definitions);
		// Only C1 has a title and a company. C2's blank ones give no values, which leaves two.
		Assert.Equal(["CEO", "Dow Inc"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final.Value).Order());

		// A calendar entry lasts its duration in minutes and has the contact and the user taking part.
		var Entries = (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// The subject comes from the callid text and the description from the calllog bytes. The
		// start joins startdt and calltime. For H1, 2024-03-01 12:00 plus 90 minutes ends at
		// 13:30; for H2, 09:30 plus 30 ends at 10:00.
		Assert.Equal([("Lunch with Cy", "Menu: fish", new DateTimeOffset(2024, 3, 1, 12, 0, 0, TimeSpan.Zero), new DateTimeOffset(2024, 3, 1, 13, 30, 0, TimeSpan.Zero)),
			("Call with Eve", "Agenda", new DateTimeOffset(2024, 3, 2, 9, 30, 0, TimeSpan.Zero), new DateTimeOffset(2024, 3, 2, 10, 0, 0, TimeSpan.Zero))],
			Entries.Select(x => (x.Final.Subject, x.Final.Description.Text, x.Final.Date.From, x.Final.Date.Till)));
		// Each entry gets two participants: the user named in userid, typed as a user packet, and
		// the contact in contactid, typed as a contact packet.
		Assert.Equal([("H1", "ALEE", MigrationDbContextTables.UserPacket), ("H1", "C1", MigrationDbContextTables.ContactPacket), ("H2", "BRAY", MigrationDbContextTables.UserPacket), ("H2", "C2", MigrationDbContextTables.ContactPacket)],
			(await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id, x.Final.Participant.Type)).Order());
	}
}
