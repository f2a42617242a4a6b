using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.ClinicCases;

namespace UniversalMigrator.Tests.Extract.ClinicCases;

/// <summary>
/// The ClinicCases extractor over a SQLite database holding the user, task assignment, note,
/// document file and journal tables, whose query text is in the records. The query and columns of
/// the case assignments sit in a text table that is not in this repository, so those rows are
/// handed to the legacy database in place of that query.
/// Unserved: the cases (ClientMatterTexts), related contacts and tasks (LegacyData), whose text
/// is not in the repository; the communications and the case type, clinic type, court and
/// disposition options, whose query keeps a "{sql expr:raw}" mark that no database runs.
/// </summary>
public sealed class ExtractClinicCasesTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"cliniccases-{Guid.NewGuid():N}.sqlite");
	private readonly DirectoryInfo Files = Directory.CreateTempSubdirectory("cliniccases-");

	public ExtractClinicCasesTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE User (Id, Username, Password, IsActive, FirstName, LastName, Title, PhoneHome, PhoneMobile, PhoneOffice, Email, TimeZoneOffset, Created_At);
			INSERT INTO User VALUES (4, 'ann', NULL, '1', 'Ann', 'Lee', 'Professor', NULL, NULL, '555-0104', 'ann@clinic.test', 0, '2020-01-02'),
				(5, 'bo', NULL, '0', 'Bo', 'Ray', NULL, NULL, NULL, NULL, NULL, 0, NULL);
			CREATE TABLE TaskEntryAssignedUsers (Id, TaskEntry_Id, UserName, Created_At);
			INSERT INTO TaskEntryAssignedUsers VALUES (30, 12, 'ann', NULL), (31, 12, 'zed', NULL);
			CREATE TABLE notes (id, origemID, userName, nota, professor, data_registro, data_modificado);
			INSERT INTO notes VALUES (20, 9, ' ann ', 'Called the client', NULL, '2024-03-01', '2024-03-02'), (21, 8, 'zed', 'Filed the motion', 'Lee', '2024-03-03', NULL);
			CREATE TABLE documents_files (id, origemid, userName, human_file_path, human_file_name, file_extension, file_path, file_name, downloaded_file_name, updated_at);
			INSERT INTO documents_files VALUES (40, 9, 'ann', 'Pleadings', 'Petition%20v2.pdf', 'pdf', '9/Pleadings', 'f40', 'petition.pdf', '2024-04-01'),
				(41, 8, 'zed', 'Pleadings/Drafts', 'Motion', 'docx', '8', 'f41', 'motion.docx', NULL),
				(42, 9, 'ann', NULL, '', NULL, '9/Evidence', NULL, NULL, NULL);
			CREATE TABLE processos_recados (id, userName, recpt_userName, texto, data, etc, lido_userName, comentado, comentarios);
			INSERT INTO processos_recados VALUES (50, 'ann', 'bo', ' Please file the motion ', '2024-05-01 09:00', 'bo', 'bo', 'Y', 'a:2:{i:0;a:4:{s:2:"id";s:3:"c01";s:2:"by";s:2:"bo";s:4:"text";s:5:"Filed";s:4:"time";s:16:"2024-05-02 10:15";}i:1;a:4:{s:2:"id";s:3:"c02";s:2:"by";s:3:"zed";s:4:"text";s:4:"Late";s:4:"time";s:16:"2024-05-03 11:00";}}'),
				(51, 'bo', 'ann', '', '2024-05-04 09:00', NULL, NULL, 'N', NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Files.Delete(true);
	}

	/// <summary>
	/// The legacy database with the case assignments in place of their query.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.MatterParticipatingUsers Assignment(long Id, string UserName, bool Enabled) => new()
		{
			Id = Id, Matter_Id = 9, UserName = UserName, Enabled = Enabled, Created_At = null, Deleted_At = null,
		};

		private static IAsyncEnumerable<Legacy.MatterParticipatingUsers> Assignments(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Assignment(1, "ann", true), Assignment(2, "bo", false) }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Assignments } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude()
	{
		var Root = Files.CreateSubdirectory("root");
		File.WriteAllText(Path.Combine(Root.CreateSubdirectory("cases/9/Pleadings").FullName, "petition.pdf"), "%PDF petition");
		var Target = new LegacyDatabaseConnection { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = Target,
			Include_DocumentContent_RootPath = new() { Enabled = true, Value = Root.FullName },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Files.CreateSubdirectory("cache").FullName },
		});

		// The readers named above as unserved fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Target });

		using var Context = Store.Connect();
		var Users = await Context.DbSet<UserPacket>().ToListAsync();
		Assert.Equal([("4", "ann", PacketStatus.Active, "555-0104"), ("5", "bo", PacketStatus.Disabled, "")],
			Users.Select(x => (x.Id, x.Final.UserName, x.Final.Status, x.Final.Phone ?? "")).OrderBy(x => x.Id));

		// A task's user is found by user name; an unknown name stays as it is.
		Assert.Equal(["4", "zed"], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => x.Final.AssignedTo.Id).Order());

		// Only the enabled case assignment makes the user take part in the matter.
		var Participant = Assert.Single(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync());
		Assert.Equal(("9", MigrationDbContextTables.UserPacket, "4"), (Participant.Final.Matter.Id, Participant.Final.Participant.Type, Participant.Final.Participant.Id));

		// A note stands under its case, made by the user of its (trimmed) name; an unknown name stays as
		// it is. A journal's comments are notes on the journal's file.
		Assert.Equal([("9", "4"), ("8", "zed"), ("50,SUFFIX_JOURNAL", "5"), ("50,SUFFIX_JOURNAL", "zed")],
			(await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Created.By.Id)));
		// A row without a file name is a folder; a file's name is unescaped and keeps its extension
		// apart. Every id carries the first-commit literal "[MARKED ENDPOINT]".
		var Folder = Assert.Single(await Context.DbSet<DocumentFolderPacket>().ToListAsync());
		Assert.Equal(("42,[MARKED ENDPOINT]", "/9/Evidence/", "9"), (Folder.Id, Folder.Final.Folder.RelativePath, Folder.Final.Parent.Id));
		// A journal is a file (under the journal matter) of its trimmed text; one without text is none.
		Assert.Equal([("40,[MARKED ENDPOINT]", "/Pleadings/", "Petition v2", "pdf", "9", "4"), ("41,[MARKED ENDPOINT]", "/Pleadings/Drafts/", "Motion", "docx", "8", "zed"), ("50,SUFFIX_JOURNAL", "/CACHE_FOLDER_JOURNAL_CONTENT/", "FILENAME_JOURNAL", "EXTENSION_JOURNAL_CONTENT", CustomFieldDefinitionPacketNames.JournalMatterId, "4")],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension, x.Final.Parent.Id, x.Final.Updated.By.Id.Length > 0 ? x.Final.Updated.By.Id : x.Final.Created.By.Id)));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal(["40,[MARKED ENDPOINT]", "41,[MARKED ENDPOINT]", "50,SUFFIX_JOURNAL"], Versions.Select(x => x.Final.DocumentFile.Id));
		Assert.Equal(Path.Combine(Root.FullName, "cases", "8", "motion.docx"), Versions[1].Final.Content.FromPath);
		Assert.Equal(["%PDF petition", "Please file the motion"], Versions.Where(x => x.Id != Versions[1].Id).Select(x => File.ReadAllText(x.Final.Content.FromPath)));
	}
}
