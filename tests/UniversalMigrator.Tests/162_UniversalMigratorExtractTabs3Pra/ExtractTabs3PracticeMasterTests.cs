using Autofac;
using Framework;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Tabs3PracticeMaster;
using Legacy = UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

namespace UniversalMigrator.Tests.Extract.Tabs3PracticeMaster;

/// <summary>
/// The Tabs3 PracticeMaster extractor, run through its engine's own phases and options below the
/// licence check. The document
/// query runs against a SQLite database that the test builds; the staff, matter, category and
/// communication queries name SQL Server tables or text tables that are not in this repository, so
/// their rows are handed to the legacy database in place of them (the record types the test leaves
/// empty give no rows).
/// </summary>
public sealed class ExtractTabs3PracticeMasterTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"tabs3pm-{Guid.NewGuid():N}.sqlite");

	public ExtractTabs3PracticeMasterTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE docs_location_tracking (id, Matter_No, RP_Key, User_No, Category, X_Doc_Path, X_Doc_Filename, Doc_Date, Access_Date, Doc_Mod_Date, Long_Doc_Title, Note);
			INSERT INTO docs_location_tracking VALUES (5, 'M-1', '', 'jdoe', 'COR', 'C:\Docs\', 'letter.final.pdf', '2024-02-01', '2024-02-02 09:00:00', '2024-02-03 10:00:00', '', 'Sent');
			INSERT INTO docs_location_tracking VALUES (6, 'M-1', '', 'JD', 'COR', 'C:\Docs\', 'scan.tif', '2024-02-01', NULL, NULL, 'Lease', '');
			INSERT INTO docs_location_tracking VALUES (7, 'M-1', '', 'JD', 'COR', '', '', '2024-02-01', NULL, NULL, '', '');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	/// <summary>
	/// The engine's own phases, as its run lists them after the project is created.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	private sealed class Database : Module.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { new Legacy.User { Id = 9, Empl = 9, FullName = "Jane Doe", IsActive = true, Rate = 0, ReferenceCode = "JD", UserName = "jdoe" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Matter>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.DocumentCategory>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ActivityTemplate>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.ActivityTime>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.BillToAddress>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.CalendarEntryCategory>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Contact>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.EventEntry>() },
				{ (Connection, Type, Token) => AsyncEnumerable.Empty<Legacy.Location>() },
				{ (Connection, Type, Token) => new[] { new Legacy.Communication
				{
					Id = 30, Type = Legacy.CommunicationType.UnknownE, Date_Local = new(2024, 3, 1, 9, 0, 0), Duration = TimeSpan.Zero,
					Matter_ReferenceCode = "M-1", RelatedParty = "", UserId = "JD", Direction = "", Subject = "Offer", Description = "",
					Email_Body = "<p>Offer</p>", Email_To = "Ann <ann@a.test>, bob@b.test", Email_From = "jane@firm.test",
					Email_CC = "not an address <", Email_BCC = "", Phone_No = "",
				} }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_DocumentsAndEmails()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/Chicago" },
			Include_DocumentFile = new() { Include = true },
			Include_Communication = new() { Include = true },
			Include_CommunicationParticipatingEmailAddress = new() { Include = true },
		}, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		// Every row reads: the columns that the parser names are the query's.
		Assert.DoesNotContain(Log.Entries, x => x.Error is not null);
		using var Context = Store.Connect();
		// A row without a path is not read; the name and extension come from the path, a title
		// takes the name's place; the user is found by login name or by reference code.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("5", "letter.final", "pdf", "9"), ("6", "Lease", "tif", "9")],
			Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Created.By.Id)));

		// Each parsable address gets a participant in its role, numbered within the role; the
		// unparsable copy line gives none.
		Assert.Single(await Context.DbSet<CommunicationPacket>().ToListAsync());
		var Participants = (await Context.DbSet<CommunicationParticipatingEmailAddressPacket>().ToListAsync()).OrderBy(x => x.Final.Role).ThenBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([(CommunicationParticipatingPacketRole.From, 0, "jane@firm.test"), (CommunicationParticipatingPacketRole.To, 0, "ann@a.test"), (CommunicationParticipatingPacketRole.To, 1, "bob@b.test")],
			Participants.Select(x => (x.Final.Role, x.Final.DisplayOrder, x.Final.Participant.Email)));
	}
}
