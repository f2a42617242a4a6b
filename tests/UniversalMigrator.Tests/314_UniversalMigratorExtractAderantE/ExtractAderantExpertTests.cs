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
/// The practice database extractor, as its engine joins its agents with every include on. A SQLite
/// database the test builds answers the queries whose texts are here and that SQLite can run: a
/// matter's participating contacts, their relationships and participant types, and the expense
/// activity templates. Document files, versions and streams are handed as rows in place of the
/// queries whose texts are not in this repository. The rest stays unserved and logs its SQLite
/// error: readers whose query and column texts are in tables not in this repository (matters, time
/// and expense entries, invoices, calendar, users, vendors, pick lists, rate classes), those naming
/// schema-qualified tables (contacts in dbo, activity tags in TimeSetup, invoice transactions in
/// ExpertFin), the invoice readers whose query is the bare word "bills", and the tables this test
/// gives no rows (address types, task entries and their users, matter stages, contact and expense
/// notes).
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
			CREATE TABLE ACT_TEMPL (Long_Code, Description, Code, Allow_Hard, Allow_Soft, Last_Modified);
			INSERT INTO ACT_TEMPL VALUES ('T1', 'Copies', 'Page', 'Y', 'N', '2024-02-01'), ('T2', 'Travel', 'Mile', 'N', 'Y', '2024-02-02'), ('T3', 'Mixed', 'Each', 'Y', 'Y', NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "UTC" },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Documents { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// Each relationship makes its contact a participant of the matter, in the role its type
		// names, or the type's own id where the type has no description; the relationship whose
		// participating contact is missing makes nothing, and the one numbered 0 is not read.
		Assert.Equal(
			[("70", MigrationDbContextTables.ContactPacket, "500", "Client"), ("70", MigrationDbContextTables.ContactPacket, "501", "OPP")],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).OrderBy(x => x.Final.Participant.Id)
				.Select(x => (x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role)));

		// A template allowing hard or soft cost alone is of that kind; one allowing both is of none.
		Assert.Equal([("T1", "Copies", "Page", ExpenseActivityPacketKind.HardCost), ("T2", "Travel", "Mile", ExpenseActivityPacketKind.SoftCost), ("T3", "Mixed", "Each", (ExpenseActivityPacketKind?)null)],
			(await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description, x.Final.Unit.Kind, x.Final.Kind)).Order());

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

		protected override LegacyDatabaseInvokers GetSources() => [.. new LegacyDatabaseInvokers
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
		}, .. base.GetSources()];
	}
}
