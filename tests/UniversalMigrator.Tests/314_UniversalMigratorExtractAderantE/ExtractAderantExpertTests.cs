using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.AderantExpert;
using Legacy = UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Tests.Extract.AderantExpert;

/// <summary>
/// The practice database extractor. A matter's participating contacts, their relationships and the
/// participant types are read by the records' own queries from a SQLite database the test builds;
/// the agent runs through the engine's phases into the store. A real run stops at the readers whose
/// query and column texts are in tables that are not in this repository (matters, time and expense
/// entries, invoices, calendar, documents, users, vendors, pick lists).
/// </summary>
public sealed class ExtractAderantExpertTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"aderant-{Guid.NewGuid():N}.sqlite");

	public ExtractAderantExpertTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE MatterParticipatingContact (MatterParticipatingContact_ID, Contact_ID, Matter_ID);
			INSERT INTO MatterParticipatingContact VALUES (1, 500, 70), (2, 501, 70);
			CREATE TABLE MatterParticipatingContactRelationship (MatterParticipatingContactRelationship_ID, MatterParticipatingContact_ID, ParticipantRelationshipType_ID, ParticipantDispositionType_ID, Date_Added);
			INSERT INTO MatterParticipatingContactRelationship VALUES
				(10, 1, 'CLI', '', '2024-01-02'), (11, 2, 'OPP', '', '2024-01-02'), (12, 9, 'CLI', '', '2024-01-02'), (0, 1, 'CLI', '', '2024-01-02');
			CREATE TABLE ParticipantType (ParticipantType_ID, Description, Last_Modified);
			INSERT INTO ParticipantType VALUES ('CLI', 'Client', '2024-01-01'), ('OPP', '', '2024-01-01');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_MatterParticipatingContact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_MatterParticipatingContacts()
	{
		var Options = this.Options;
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Module.LegacyDatabase { Connection = Options.Target_Database }).As<Module.LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.MatterParticipatingContactAgent>()));

		using var Context = Store.Connect();
		// Each relationship makes its contact a participant of the matter, in the role its type
		// names, or the type's own id where the type has no description; the relationship whose
		// participating contact is missing makes nothing, and the one numbered 0 is not read.
		Assert.Equal(
			[("70", MigrationDbContextTables.ContactPacket, "500", "Client"), ("70", MigrationDbContextTables.ContactPacket, "501", "OPP")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Participant.Id)
				.Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role)));
	}

	/// <summary>
	/// The module's own engine, opened only to hand its phases to the run.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	/// <summary>
	/// The document files, their versions and streams, handed in place of the queries whose texts
	/// are not in this repository.
	/// </summary>
	private sealed class Documents : Module.LegacyDatabase
	{
		private static Legacy.DocumentFileVersion Version(long Id, long Number, string? Stream, string? Note) => new()
		{
			Id = Id, IsActive = true, Document_Id = 5, Document_Store_Id = 1, Stream_Id = Stream, Version_Number = Number, File_Path = $"docs/Brief v{Number}.docx",
			Original_File_Name = null, File_Type = "docx", File_Size = 10, Document_Version_Note = Note,
			Created_At = new(2024, 3, (int)Number, 9, 0, 0), Created_By = 7, Updated_At = null, Updated_By = null,
		};

		protected override LegacyDatabaseInvokers GetSources() => new()
		{
			{ (Connection, Type, Token) => new[] { new Legacy.DocumentFile
			{
				Id = 5, DocumentType1_Id = null, DocumentType2_Id = null, Checked_Out_By = 0, Contact_Id = null, Matter_Id = 70, Document_Sk = 1, Display_Order = 1,
				IsActive = true, Document_Name = "Brief", Document_Note = null, Created_At = new(2024, 3, 1, 9, 0, 0), Created_By = 7, Updated_By = null,
				Date_Checked_Out_At = null, Date_Checked_Out_By = null, File_Path = "docs/2024/Brief.docx", File_Type = "docx", Document_Id = 900,
			} }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { Version(51, 1, "S1", "First draft"), Version(52, 2, null, "") }.ToAsyncEnumerable() },
			{ (Connection, Type, Token) => new[] { new Legacy.DocumentFileStream
			{
				Id = "S1", ContentPath = "store/S1.bin", ContentBytes = 2048, Created_At = new(2024, 3, 1, 9, 0, 0, TimeSpan.Zero), Updated_At = null, Accessed_At = null,
			} }.ToAsyncEnumerable() },
		};
	}

	[Fact]
	public async Task Extract_DocumentFilesWithTheirVersionsAndNotes()
	{
		await EngineRun.RunAsync(Options with
		{
			Include_MatterParticipatingContact = new(),
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
			Include_DocumentFile = new() { Include = true },
			Include_DocumentFileNote = new() { Include = true },
			Include_DocumentFileVersion = new(Latest: new() { Include = true }, Historical: new() { Include = true }),
			Include_DocumentFileVersionNote = new() { Include = true },
		}, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Documents>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		using var Context = Store.Connect();
		// The file takes its name from the last segment of its path, its type and the document it
		// belongs to; each version points at the file, the first with its stream's content.
		var File = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Brief.docx", "docx", 5L), (File.Final.File.Name, File.Final.File.Extension, File.Final.DisplayOrder));
		Assert.Equal(Frame.PrefixId(Module.PacketNames.Document, 900L), File.Final.ReferenceCode);
		Assert.Contains("Brief.docx", File.Source.Content);
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Final.DisplayOrder).ToList();
		Assert.Equal([(File.Id, "store/S1.bin", 2048L), (File.Id, "", 0L)], Versions.Select(x => (x.Final.DocumentFile.Id, x.Final.Content.FromPath, x.Final.Meta.ContentSize)));

		// The file's note is its first version's note, on the file; the version without a note
		// gives none.
		var Notes = await Context.DbSet<NotePacket>().ToListAsync();
		Assert.Equal([("First draft", File.Id, MigrationDbContextTables.DocumentFilePacket), ("First draft", Versions[0].Id, MigrationDbContextTables.DocumentFileVersionPacket)],
			Notes.Select(x => (x.Final.Description.GetText(), x.Final.Parent.Id, x.Final.Parent.Type)).OrderBy(x => x.Item3 == MigrationDbContextTables.DocumentFileVersionPacket));
	}
}
