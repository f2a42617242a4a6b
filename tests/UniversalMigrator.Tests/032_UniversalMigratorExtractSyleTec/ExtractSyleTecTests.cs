using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.SyleTec;
using Legacy = UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Tests.Extract.SyleTec;

/// <summary>
/// The SyleTec extractor over a SQLite database the test builds with the tables its own queries
/// name (contacts, notes, diary entries, practice areas). The name and matter queries are in a text
/// table that is not in this repository or need the product's server, so their rows are handed to
/// the database in place of those queries.
/// </summary>
public sealed class ExtractSyleTecTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"syletec-{Guid.NewGuid():N}.sqlite");

	public ExtractSyleTecTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE contact (id, title, employer, first_name, middle_name, last_name, gender_id);
			INSERT INTO contact VALUES (1, 'Director', 'Acme Ltd', 'Ann', NULL, 'Lee', 2);
			CREATE TABLE note (recid, namerecid, subject, notes, createby, updateby, createdt, updatedt);
			INSERT INTO note VALUES (5, 3, 'Call', 'Spoke to Ann', 7, 7, '2024-05-01 09:00:00', '2024-05-01 09:00:00');
			CREATE TABLE notedirectory (recid, parentid, userid, ndEntryDate, description);
			INSERT INTO notedirectory VALUES (9, 5, 7, '2024-05-02 10:00:00', 'Follow-up sent'), (10, 99, 7, '2024-05-02 11:00:00', 'Lost');
			CREATE TABLE mat_practicearea (Id, Code, Created, CreatedBy, Updated, UpdatedBy, Description);
			INSERT INTO mat_practicearea VALUES (4, 'FAM', '2024-01-01', 7, '2024-01-01', 7, 'Family');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.Name Name(long Id, Legacy.NameType Type, string Code, string Subject, bool IsActive, long? Parent = null) => new()
	{
		Id = Id, Type = Type, IsActive = IsActive, ParentNameId = Parent, ReferenceCode = Code, Subject = Subject, Description = null,
		Created_By = 7, Updated_By = 7, Created_At = null, Updated_At = null,
	};

	private sealed class Database : Legacy.LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { Name(1, Legacy.NameType.Contact, "C-1", "Ann Lee", true), Name(2, Legacy.NameType.Client, "C-2", "Bolt Inc", false), Name(3, Legacy.NameType.Matter, "M-3", "Lee estate", true, 1) }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.Matter { Id = 3, PracticeAreaId = 4 } }.ToAsyncEnumerable() },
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
		Target_TimeZone = new(),
		Include_Contact = new() { Include = true },
		Include_ContactCustomFieldDefinition = new() { Include = true },
		Include_ContactCustomFieldValue = new() { Include = true },
		Include_ContactNote = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterNote = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
	};

	[Fact]
	public async Task Extract_ContactsMattersNotesAndPracticeAreas()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.StaticDataAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.NoteAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.NoteDiaryAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => x.Error!.ToString()));
		using var Context = Store.Connect();
		// A name with a contact row takes its parts from that row; an inactive one is deleted.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.FirstName, x.Final.LastName, x.Final.Status));
		Assert.Equal([("1", "C-1", "Ann", "Lee", PacketStatus.Active), ("2", "C-2", "", "", PacketStatus.Deleted)], Contacts);
		// The contact's employer and title become values of the fixed fields that the static data defines.
		Assert.Contains(await Context.DbSet<CustomFieldDefinitionPacket>().ToListAsync(), x => x.Id == CustomFieldDefinitionPacketNames.Employer_Name);
		Assert.Contains(await Context.DbSet<CustomFieldValuePacket>().ToListAsync(), x => x.Final.CustomFieldDefinition.Id == CustomFieldDefinitionPacketNames.Employer_Name && x.Final.Value == "Acme Ltd" && x.Final.Parent.Id == "1");

		// The matter takes its code and subject from its name row and its client from the parent name.
		Assert.Equal([("3", "M-3", "Lee estate", "1", "4")], (await Context.DbSet<MatterPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject, x.Final.ClientContact.Id, x.Final.PracticeArea.Id)));
		Assert.Equal([("4", "FAM", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Subject)));

		// The note sits on its matter, and its diary entry beside it; an entry without its note is left out.
		var Notes = (await Context.DbSet<NotePacket>().ToListAsync()).OrderBy(x => x.Id.Length).Select(x => (x.Final.Subject, x.Final.Parent.Id, x.Final.Parent.Type));
		Assert.Equal([("Call", "3", MigrationDbContextTables.MatterPacket), ("Call", "3", MigrationDbContextTables.MatterPacket)], Notes);
	}
}
