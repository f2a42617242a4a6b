using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Needles;
using Legacy = UniversalMigrator.Extract.Needles.Legacy;

namespace UniversalMigrator.Tests.Extract.Needles;

/// <summary>
/// The Needles extractor over a SQLite database the test builds with the document table its query
/// names; the task query is in a text table that is not in this repository, so its rows are handed
/// to the database in place of that query.
/// </summary>
public sealed class ExtractNeedlesTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"needles-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("needles-").FullName;

	public ExtractNeedlesTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE ITEMDOCS (ITEM_ID, LOCN_ID, FILE_ID, FILE_PATH, FILE_TYPE, DOCCAT_ID, FILE, ASIS_PATH, NOTES);
			INSERT INTO ITEMDOCS VALUES (5, 1, 70, 'C:/docs/Letter.docx', 0, 'COR', X'48656C6C6F', '', 'Sent by mail');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.TaskEntry Task(long Id, string? Status, string? Description) => new()
		{
			Id = (Id, 1), MatterId = 70, MatCode = "PI", Code = "CALL", Description = Description, Status = Status, Due_Date = new(2024, 3, 5),
			Case_Closed = null, Staff_Assigned = "ann", Staff_Modified = null, Date_Modified_Local = new(2024, 3, 1, 9, 0, 0),
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Task(8, "STATUS_COMPLETE", "Call client"), Task(9, "status_complete", "") }.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
		Include_User = new(), Include_PracticeArea = new(), Include_Office = new(), Include_Contact = new(), Include_ContactPhoneNumber = new(),
		Include_ContactEmailAddress = new(), Include_ContactWebAddress = new(), Include_ContactPostalAddress = new(), Include_ContactCustomFieldDefinition = new(),
		Include_ContactCustomFieldPreset = new(), Include_ContactCustomFieldValue = new(), Include_Matter = new(), Include_MatterCategory = new(),
		Include_MatterCategoryParticipatingMatter = new(), Include_MatterNote = new(), Include_MatterParticipatingUser = new(), Include_MatterParticipatingContact = new(),
		Include_MatterParticipatingContactCustomFieldValue = new(), Include_MatterCustomFieldDefinition = new(), Include_MatterCustomFieldPreset = new(),
		Include_MatterCustomFieldValue = new(), Include_CalendarEntry = new(), Include_CalendarEntryRelatedContact = new(), Include_CalendarEntryRelatedMatter = new(),
		Include_CalendarEntryParticipatingUser = new(), Include_DocumentFolder = new(), Include_DocumentCategory = new(), Include_DocumentFolderNote = new(),
		Include_InsurancePolicy = new(), Include_InsurancePolicyRelatedMatter = new(), Include_InsurancePolicyParticipatingContact = new(),
		Include_TaskEntry = new() { Include = true },
		Include_TaskEntryRelatedMatter = new() { Include = true },
		Include_TaskEntryAssignedToUser = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileNote = new() { Include = true },
		Include_DocumentFileVersion_Latest = new() { Include = true },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	[Fact]
	public async Task Extract_DocumentsAndTasks()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TaskEntryAgent>()));

		using var Context = Store.Connect();
		// The stored file becomes a document of its matter, with its note and its content unpacked
		// into the cache.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Letter", "docx", "70", "COR"), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Parent.Id, Document.Final.DocumentCategory.Id));
		Assert.Equal(["Sent by mail"], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => x.Final.Description.Text));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal("Hello", File.ReadAllText(Version.Final.Content.FromPath));

		// Only the exact completed status completes a task; a blank description falls back to the
		// matter and task codes.
		var Tasks = (await Context.DbSet<TaskEntryPacket>().ToListAsync()).OrderBy(x => x.Final.Description.Text).ToList();
		Assert.Equal([("Call client", TaskEntryPacketStage.Completed), ("PI/CALL", TaskEntryPacketStage.Open)], Tasks.Select(x => (x.Final.Description.Text, x.Final.Stage)));
		Assert.Equal(["70", "70"], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => x.Final.RelatedTo.Id));
		Assert.Equal(["ann", "ann"], (await Context.DbSet<TaskEntryAssignedToEntityPacket>().ToListAsync()).Select(x => x.Final.AssignedTo.Id));
	}
}
