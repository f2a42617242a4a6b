using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.FilePro;
using Legacy = UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Tests.Extract.FilePro;

/// <summary>
/// The FilePro extractor over a SQLite database holding the tables its matter-type, practice-area,
/// matter-note, calendar category and calendar entry queries name. The document file, version and
/// folder queries are SQL Server's own (`dbo.… WITH (NOLOCK)`), so their rows are handed in place
/// of them; the other readers' queries and columns sit in text tables that are not in this
/// repository.
/// </summary>
public sealed class ExtractFileProTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"filepro-{Guid.NewGuid():N}.sqlite");

	public ExtractFileProTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Attorneys (MT_Ref_Code, Matt_Type);
			INSERT INTO Attorneys VALUES ('LIT', 'Litigation'), ('FAM', 'Family');
			CREATE TABLE Attorney (PA_Ref_Code, Matt_Type, Matt_Desc, Matt_Udf, Inactive);
			INSERT INTO Attorney VALUES ('PI', 'LIT', 'Personal injury', '', 0), ('DIV', 'FAM', 'Divorce', '', 0);
			CREATE TABLE Matt_Notes (REF_CODE, "NOTE 1", "NOTE 2");
			INSERT INTO Matt_Notes VALUES ('M-1', 'Called the court', ''), ('M-2', 'Sent the bill', 'Paid');
			CREATE TABLE CalendarEntryCategory (Id);
			INSERT INTO CalendarEntryCategory VALUES ('Hearing'), ('Meeting');
			CREATE TABLE CalendarEntry (Id, CalendarEntryCategory, MartterID, UserID, Subject, Dscription, "from", Till);
			INSERT INTO CalendarEntry VALUES (1, 'Hearing', 'M-1', 'U1', 'Court hearing', 'Bring files', '2024-03-04 09:00:00', '2024-03-04 10:00:00'),
				(2, 'Meeting', 'M-2', 'U2', 'Client meeting', '', '2024-03-05', '2024-03-05'), (3, 'Hearing', 'M-1', 'U1', 'Second hearing', '', '2024-03-06 09:00:00', '2024-03-06 10:00:00');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.DocumentFile Row(long Key, long Version, long FolderId, string ContentPath, string VersionNote, string FileNote = "") => new()
	{
		Id = new(Key, Version), MatterId = "M-1", FolderId = FolderId, TemplateId = 0, IsDeleted = false, DocumentVersion = Version,
		FileName = "ignored", DocumentCategoryId = "", OwnerUserId = "U1", ContentPath = ContentPath, ReferenceCode = $"{Key}",
		File_Notes = FileNote, VersionNote = VersionNote, DocumentDate = null, Created_At = null, Created_ById = "U1",
		Updated_At = new DateTime(2024, 5, 6, 7, 8, 9), Updated_ById = "U2", Deleted_At = null,
	};

	private static Legacy.DocumentFileVersion OldRow(long Key, long Version, string ContentPath, string Note) => new()
	{
		Id = (Key, Version), DocumentId = Key, DocumentVersion = Version, ContentPath = ContentPath, FileVersionNote = Note,
		Updated_By = "U1", Updated_At = new DateTime(2024, 1, 2, 3, 4, 5),
	};

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
					{
						Row(17, 3, 4, @"\\server\docs\M-1\Letter.docx", "Signed copy"),
						Row(18, 1, 0, "docs/Memo.txt", "", "Scanned"),
					}.ToAsyncEnumerable() },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
					{
						OldRow(17, 1, "docs/Letter-1.docx", "Draft"),
						OldRow(17, 2, "docs/Letter-2.docx", ""),
					}.ToAsyncEnumerable() },
				{ (string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
					{
						new Legacy.DocumentFolder { Id = 4, ParentId = 0, FolderName = "Letters", MatterId = "M-1", EmailFolder = "" },
						new Legacy.DocumentFolder { Id = 5, ParentId = 4, FolderName = "Signed", MatterId = "M-1", EmailFolder = "" },
					}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_DocumentContent_RootPath = new() { Enabled = true, Value = "/data" },
	});

	[Fact]
	public async Task Extract_PracticeAreasMatterNotesCalendarEntriesAndDocumentFiles()
	{
		// The user, contact, matter, task, time, expense, invoice and account queries are in text
		// tables that are not in this repository (`Strings`), so they fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// A matter type is a top practice area; a practice area sits under the matter type it names.
		var Areas = (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).ToDictionary(x => x.Final.ReferenceCode);
		Assert.Equal(["DIV", "FAM", "LIT", "PI"], Areas.Keys.Order());
		Assert.Equal([("Divorce", Areas["FAM"].Id), ("Personal injury", Areas["LIT"].Id)], new[] { Areas["DIV"], Areas["PI"] }.Select(x => (x.Final.Subject, x.Final.ParentPracticeArea.Id)));
		Assert.Equal("", Areas["LIT"].Final.ParentPracticeArea.Id);
		// Both note slots become notes on their matter; a filled one takes the legacy note's subject,
		// the empty one the plain note subject.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket).Select(x => (x.Final.Parent.Id, x.Final.Subject, x.Final.Description.Text)).Order();
		Assert.Equal([("M-1", "LegacyNote1", "Called the court"), ("M-1", "Note", ""), ("M-2", "LegacyNote1", "Sent the bill"), ("M-2", "LegacyNote2", "Paid")], Notes);
		// Calendar entries under their category, user and matter (two share a user and a matter); one
		// whose dates are equal is all day.
		Assert.Equal(["Hearing", "Meeting"], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => x.Id).Order());
		var Entries = (await Context.DbSet<CalendarEntryPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("1", "Court hearing", "Bring files", CalendarEntryPacketKind.Normal, new DateTime(2024, 3, 4, 9, 0, 0), new DateTime(2024, 3, 4, 10, 0, 0)), ("2", "Client meeting", "", CalendarEntryPacketKind.AllDay, new DateTime(2024, 3, 5), new DateTime(2024, 3, 5)),
			("3", "Second hearing", "", CalendarEntryPacketKind.Normal, new DateTime(2024, 3, 6, 9, 0, 0), new DateTime(2024, 3, 6, 10, 0, 0))],
			Entries.Select(x => (x.Id, x.Final.Subject, x.Final.Description.Text, x.Final.Kind, x.Final.Date.From, x.Final.Date.Till)));
		Assert.Equal([("Hearing", "1"), ("Hearing", "3"), ("Meeting", "2")], (await Context.DbSet<CalendarEntryCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntryCategory.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("1", "U1"), ("2", "U2"), ("3", "U1")], (await Context.DbSet<CalendarEntryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.Participant.Id)).Order());
		Assert.Equal([("1", "M-1"), ("2", "M-2"), ("3", "M-1")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.CalendarEntry.Id, x.Final.RelatedTo.Id)).Order());
		// The file takes its name from the last step of its content path; one in a folder has that
		// folder as its parent, one in none has no parent.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("17", "Letter", "docx", "4"), ("18", "Memo", "txt", "")], Files.Select(x => (x.Id, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id)));
		// The current versions and the earlier ones, each under its file and reading its content
		// under the root path.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => (x.Final.DocumentFile.Id, x.Final.DisplayOrder ?? 0));
		Assert.Equal([("17", 1L), ("17", 2L), ("17", 3L), ("18", 1L)], Versions.Keys.Order());
		Assert.Equal(Path.Combine("/data", "server", "docs", "M-1", "Letter.docx"), Versions[("17", 3L)].Final.Content.FromPath);
		Assert.Equal(Path.Combine("/data", "docs", "Letter-1.docx"), Versions[("17", 1L)].Final.Content.FromPath);
		// Only the versions with a note get one, under that version.
		var VersionNotes = (await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFileVersionPacket).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)).Order();
		Assert.Equal([(Versions[("17", 1L)].Id, "Draft"), (Versions[("17", 3L)].Id, "Signed copy")], VersionNotes.OrderBy(x => x.Text));
		// A file's own note goes under the file.
		Assert.Equal([("18", "Scanned")], (await Context.DbSet<NotePacket>().ToListAsync()).Where(x => x.Final.Parent.Type == MigrationDbContextTables.DocumentFilePacket).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
	}
}
