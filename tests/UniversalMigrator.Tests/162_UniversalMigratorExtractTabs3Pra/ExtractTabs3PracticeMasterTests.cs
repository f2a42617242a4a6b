/*
 * Builds a SQLite source file with the tables some queries read, supplies fixed rows for the rest
 * through a LegacyDatabase subclass, runs the Tabs3 PracticeMaster engine with every include on,
 * and checks the stored packets and their links. The constructor must have written the tables
 * before the engine runs. Dispose clears the SQLite pools before deleting the source file, then
 * removes the documents directory. Blank gives records whose string members are empty, and
 * Database.GetSources lists the test's invokers before the base class's.
 */
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Tabs3PracticeMaster;
using Legacy = UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

namespace UniversalMigrator.Tests.Extract.Tabs3PracticeMaster;

/// <summary>
/// The Tabs3 PracticeMaster extractor through its engine's own phase list with every include on.
/// The activity-template, calendar-category, document-category and document queries run against a
/// SQLite database that the test builds. The communication query uses SQL Server functions, so its
/// parser reads a SQLite table under that query's own column names. The user, contact, location
/// and event queries name SQL Server tables, and the matter, practice-area, time and
/// bill-to-address queries text tables not in this repository (`ORM_SQL_LIST`, `LeCa.Name`), so
/// their rows are handed to the legacy database in place of them.
/// </summary>
public sealed class ExtractTabs3PracticeMasterTests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// Each test instance gets a fresh file, which serves both as the source the constructor fills
	/// and as the engine's target database.
	/// </summary>
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"tabs3pm-{Guid.NewGuid():N}.sqlite");
	private readonly string Documents = Directory.CreateTempSubdirectory("tabs3pm-docs-").FullName;

	public ExtractTabs3PracticeMasterTests()
	{
		// Opening the connection creates the file; the batch below runs as one command.
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		// The harmless mistake: document 7 has no path, so it is not read.
		Command.CommandText = """
			CREATE TABLE MattActivityTemplates (ID, ActCode, TimeCode, TemplateID, BillCode, Narrative, Rate, Hours, Amount);
			INSERT INTO MattActivityTemplates VALUES (1, 10, 'T', 'CALL', 0, 'Telephone call', 200, 0.5, 100), (2, 20, 'E', 'COPY', 0, 'Copies', 0.1, 150, 15);
			CREATE TABLE CalendarEntryCategory (Id, IsPrivate, Priority, ReferenceCode, Subject, Type);
			INSERT INTO CalendarEntryCategory VALUES (1, 0, 5, 'CRT', 'Court', 'E'), (2, 1, 5, 'MTG', 'Meeting', 'E');
			CREATE TABLE docs_category (id, Category, Document_Class);
			INSERT INTO docs_category VALUES (1, 'COR', 'Correspondence'), (2, 'PLD', 'Pleadings');
			CREATE TABLE docs_location_tracking (id, Matter_No, RP_Key, User_No, Category, X_Doc_Path, X_Doc_Filename, Doc_Date, Access_Date, Doc_Mod_Date, Long_Doc_Title, Note);
			INSERT INTO docs_location_tracking VALUES (5, 'M-1', '', 'jdoe', 'COR', 'C:\Docs\', 'letter.final.pdf', '2024-02-01', '2024-02-02 09:00:00', '2024-02-03 10:00:00', '', 'Sent');
			INSERT INTO docs_location_tracking VALUES (6, 'M-2', '', 'JD', 'PLD', 'C:\Docs\', 'scan.tif', '2024-02-01', NULL, NULL, 'Lease', '');
			INSERT INTO docs_location_tracking VALUES (7, 'M-1', '', 'JD', 'COR', '', '', '2024-02-01', NULL, NULL, '', '');
			CREATE TABLE communication_rows (Communication_Safe_Id, Communication_Safe_Type, Communication_Safe_Date_Local, Communication_Safe_Duration, Communication_Safe_Matter_ReferenceCode,
				Communication_Safe_RelatedParty, Communication_Safe_UserId, Communication_Safe_Direction, Communication_Safe_Subject, Communication_Safe_Description, Communication_Safe_Email_Body,
				Communication_Safe_Email_To, Communication_Safe_Email_From, Communication_Safe_Email_CC, Communication_Safe_Email_BCC, Communication_Safe_Phone_No);
			INSERT INTO communication_rows VALUES (30, 'E', '2024-03-01 09:30:00', '00:00:00', 'M-1', '', 'JD', '', 'Mail 30', '', '<p>Offer</p>', 'Ann <ann@a.test>, bob@b.test', 'jane@firm.test', 'not an address <', '', ''),
				(31, 'E', '2024-03-02 14:15:00', '00:00:00', 'M-2', '', 'JD', '', 'Mail 31', '', '<p>Offer</p>', 'cy@c.test', 'jane@firm.test', '', '', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		// Pooled SQLite connections can hold the file open, so the pools are emptied before the
		// delete.
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Documents, true);
	}

	/// <summary>
	/// A record with every text member empty, for the records with many members the test leaves unset.
	/// </summary>
	private static T Blank<T>()
	{
		// GetUninitializedObject runs no constructor or initializer, so every member starts at its
		// default. The loop then sets each public writable string property to empty, leaving
		// numbers, flags and dates at zero, false or default. A with expression can then change
		// just the members a test needs.
		var Output = RuntimeHelpers.GetUninitializedObject(typeof(T));
		foreach (var Property in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite))
			Property.SetValue(Output, "");
		return (T)Output;
	}

	private sealed class Database : Module.LegacyDatabase
	{
		/// <summary>
		/// Wraps fixed rows as the async stream an invoker returns.
		/// </summary>
		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		/// <summary>
		/// Looks up T's non-public static Parser method and turns it into a parser factory
		/// delegate. LegacyParser then lists the query's rows with the connection string and type
		/// the invoker is called with. A T without such a method fails on the null the lookup
		/// returns.
		/// </summary>
		private static PolymorphicDatabaseInvokerFunc<T> Parsed<T>(string Query) => (ConnectionString, ConnectionType, Token) => LegacyParser.ListAsync(ConnectionString, ConnectionType,
			typeof(T).GetMethod("Parser", BindingFlags.NonPublic | BindingFlags.Static)!.CreateDelegate<DataReaderParserFactory<T, DataReaderParserContext>>(), Query, Token);

		/// <summary>
		/// Each entry returns fixed rows of one legacy record type. Of the test's entries, only
		/// Communication reads the SQLite file, through its own parser.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(
					new Legacy.User { Id = 9, Empl = 9, FullName = "Jane Doe", IsActive = true, Rate = 0, ReferenceCode = "JD", UserName = "jdoe" },
					new Legacy.User { Id = 8, Empl = 8, FullName = "Max Roe", IsActive = false, Rate = 0, ReferenceCode = "MR", UserName = "mroe" }) },
				{ (Connection, Type, Token) => Rows(
					Blank<Legacy.Contact>() with { Id = 41, RpKey = "RP1", FullName = "Ann Lee", FirstName = "Ann", LastName = "Lee", Email0 = "ann@a.test" },
					Blank<Legacy.Contact>() with { Id = 42, RpKey = "RP2", IsCompany = true, FullName = "Roe LLC", Organization = "Roe LLC" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.PracticeArea { Id = 3, CategoryNumber = 3, Subject = "Estates" }, new Legacy.PracticeArea { Id = 4, CategoryNumber = 4, Subject = "Leases" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Location { Id = 1, ReferenceCode = "DAL", Subject = "Dallas" }, new Legacy.Location { Id = 2, ReferenceCode = "AUS", Subject = "Austin" }) },
				{ (Connection, Type, Token) => Rows(
					Blank<Legacy.Matter>() with { Id = 21, ReferenceCode = "M-1", Description = "Lee estate", Client_RpKey = "RP1", Status = true, Category = 3, Date_Open = new(2024, 1, 2), Timekeeper_Primary = 9, Comment = "First meeting", Location = "DAL", Judge = "RP2", Court = "County Court", FillingCounty = "Dallas" },
					Blank<Legacy.Matter>() with { Id = 22, ReferenceCode = "M-2", Description = "Roe lease", Client_RpKey = "RP2", Status = false, Category = 4, Date_Open = new(2024, 2, 3), Timekeeper_Primary = 8 }) },
				{ (Connection, Type, Token) => Rows(
					Blank<Legacy.ActivityTime>() with { Id = 61, MatterId = "M-1", TimeKeeperId = 9, Date = new(2024, 3, 4), ActivityCode = 10, Rate = 200, Quantity = 1, Amount = 200, IsActive = true, WorkedHours = 1, Description = "Call with Ann" },
					Blank<Legacy.ActivityTime>() with { Id = 62, MatterId = "M-2", TimeKeeperId = 8, Date = new(2024, 3, 5), ActivityCode = 20, Rate = 100, Quantity = 2, Amount = 200, IsActive = true, WorkedHours = 2, Description = "Review lease" }) },
				{ (Connection, Type, Token) => Rows(
					Blank<Legacy.BillToAddress>() with { Id = 71, ContactRpKey = "RP1", MatterId = "M-1", Line1 = "1 Main St", City = "Dallas", State = "TX", Zip = "75201", Email = "ann@a.test" },
					Blank<Legacy.BillToAddress>() with { Id = 72, ContactRpKey = "RP2", MatterId = "M-2", Line1 = "2 Elm St", City = "Austin", State = "TX", Zip = "78701" }) },
				{ (Connection, Type, Token) => Rows(
					Blank<Legacy.EventEntry>() with { Id = 81, MatterId = "M-1", User_ReferenceCode = "JD", ParticipatingUsers_ReferenceCode = ["jdoe", "MR"], CalendarCategory_ReferenceCode = "CRT", Date_From = new(2024, 4, 1, 9, 0, 0), Date_Till = new(2024, 4, 1, 10, 0, 0), Type = Legacy.EventEntryType.CalendarEntry, Description = "Hearing" },
					Blank<Legacy.EventEntry>() with { Id = 82, MatterId = "M-2", User_ReferenceCode = "MR", ParticipatingUsers_ReferenceCode = ["MR"], CalendarCategory_ReferenceCode = "MTG", Date_From = new(2024, 4, 2, 9, 0, 0), Type = Legacy.EventEntryType.TaskEntry, Description = "Signing" }) },
				{ Parsed<Legacy.Communication>("SELECT * FROM communication_rows") },
			};
			// The base class's sources are added after the test's own.
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryKind_ComesWithItsLinks()
	{
		// Chicago is six hours behind UTC on these early-March dates, before daylight saving
		// starts. So mail 30's 09:30 local time is stored as 15:30 UTC, and mail 31's 14:15 as
		// 20:15.
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/Chicago" },
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Documents },
		});
		// The Database gets the same connection settings as the engine's target.
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Status true becomes Active and false becomes Void. The client is found by RP key: RP1
		// gives contact 41 and RP2 gives contact 42.
		Assert.Equal([("21", "M-1", PacketStatus.Active, "41"), ("22", "M-2", PacketStatus.Void, "42")],
			(await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status, x.Final.ClientContact.Id)).Order());
		// Matter 21's judge, RP key RP2, becomes contact 42 in the Judge role. Each matter's
		// primary timekeeper becomes its responsible attorney.
		Assert.Equal([("21", "42", "Judge"), ("21", "9", "ResponsibleAttorney"), ("22", "8", "ResponsibleAttorney")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)).Order());
		// The matter's location names the location by its reference code.
		Assert.Equal([("Court_Name", "County Court"), ("CourtCase_Jurisdiction", "Dallas"), ("CustomField_FilingCounty", "Dallas"), (CustomFieldDefinitionPacketNames.Location, "1")],
			(await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => (x.Final.CustomFieldDefinition.Id.Split(',')[1], x.Final.Value)).Order());
		// A note id joins a source id with a label of its kind; matter 21's comment hangs under
		// matter 21.
		Assert.Equal([("21,Comment", "21"), ("6,NotePath", "6")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id)).Order());
		// Bill-to addresses hang under the contact their RP key names.
		Assert.Equal([("1 Main St", "41"), ("2 Elm St", "42")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.Street1, x.Final.Parent.Id)).Order());
		// Only one e-mail address is stored, for contact 41.
		Assert.Equal([("ann@a.test", "41")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Time code T makes a time template and E an expense template, so each list holds one.
		Assert.Equal(["Telephone call"], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => x.Final.Subject));
		Assert.Equal(["Copies"], (await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => x.Final.Subject));
		// Each time entry's matter is found by reference code, M-1 giving 21 and M-2 giving 22.
		// Its user is found by timekeeper number.
		Assert.Equal([("61", "21", "9"), ("62", "22", "8")], (await Context.DbSet<TimeActivityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Parent.Id, x.Final.User.Id)).Order());
		Assert.Equal([("1", "Court"), ("2", "Meeting")], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Event 81 is a calendar entry, 82 a task; a calendar participant is found by reference code
		// or by user name, as a task assignee is.
		Assert.Equal(["81"], (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => x.Id));
		// Event 81 takes part in the category whose code, CRT, is row 1.
		Assert.Equal([("81", "1")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.CalendarEntryCategory.Id)));
		// User 9 comes from the user name jdoe, and user 8 from the reference code MR.
		Assert.Equal([("81", "8"), ("81", "9")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		// Event 81 is related to matter 21 through M-1.
		Assert.Equal([("81", "21")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal(["82"], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => x.Id));
		// Task 82 is assigned to MR, user 8, and related to matter 22 through M-2.
		Assert.Equal([("82", "8")], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.AssignedTo.Id)));
		Assert.Equal([("82", "22")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		// A row without a path is not read; the name and extension come from the path, a title
		// takes the name's place; the user is found by login name or by reference code.
		Assert.Equal([("5", "letter.final", "pdf", "9"), ("6", "Lease", "tif", "9")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Created.By.Id)).Order());
		// There is one version for each document read, 5 and 6. Above, letter.final.pdf splits at
		// its last dot, and both creators resolve to user 9: jdoe by login name and JD by
		// reference code.
		Assert.Equal(2, await Context.DbSet<DocumentFileVersionPacket>().CountAsync());
		// A communication's date and time come from its one date column, Chicago time kept in UTC.
		Assert.Equal([("30", "Mail 30", new DateTime(2024, 3, 1, 15, 30, 0)), ("31", "Mail 31", new DateTime(2024, 3, 2, 20, 15, 0))],
			(await Context.DbSet<CommunicationPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Date.From!.Value.UtcDateTime)).Order());
		// Each mail is related to the matter its reference code names: M-1 to 21 and M-2 to 22.
		Assert.Equal([("30", "21"), ("31", "22")], (await Context.DbSet<CommunicationRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.RelatedTo.Id)).Order());
		// Each parsable address gets a participant in its role, numbered within the role; the
		// unparsable copy line gives none.
		Assert.Equal([("30", CommunicationParticipatingPacketRole.From, 0, "jane@firm.test"), ("30", CommunicationParticipatingPacketRole.To, 0, "ann@a.test"), ("30", CommunicationParticipatingPacketRole.To, 1, "bob@b.test"),
			("31", CommunicationParticipatingPacketRole.From, 0, "jane@firm.test"), ("31", CommunicationParticipatingPacketRole.To, 0, "cy@c.test")],
			(await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Communication.Id, x.Final.Role, x.Final.DisplayOrder, x.Final.Participant.Email)).Order());
	}
}
