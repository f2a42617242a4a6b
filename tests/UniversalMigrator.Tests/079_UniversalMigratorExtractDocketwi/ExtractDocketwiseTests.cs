using System.Net;
using System.Net.Sockets;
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
using Legacy = UniversalMigrator.Extract.Docketwise.Legacy;
using Module = UniversalMigrator.Extract.Docketwise;

namespace UniversalMigrator.Tests.Extract.Docketwise;

/// <summary>
/// The Docketwise extractor over a SQLite database holding the tables whose queries the records
/// give (countries, postal addresses in hstore text, tasks, practice areas, folders and documents),
/// with a local listener answering the documents' download addresses. The contact query names a
/// schema that SQLite lacks, so the contact rows are handed to the legacy database in its place;
/// matters, notes, stages and communications read texts that are not in this repository.
/// </summary>
public sealed class ExtractDocketwiseTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"docketwise-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Path.Combine(Path.GetTempPath(), $"docketwise-{Guid.NewGuid():N}");
	private readonly HttpListener Listener = new();

	public ExtractDocketwiseTests()
	{
		var Port = new TcpListener(IPAddress.Loopback, 0).With(x => x.Start());
		var HostName = $"localhost:{((IPEndPoint)Port.LocalEndpoint).Port}";
		Port.Stop();
		Listener.Prefixes.Add($"http://{HostName}/");
		Listener.Start();
		_ = Task.Run(AnswerAsync);

		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = $"""
			CREATE TABLE countries (id, name, country_code, phone_prefix, created_at, updated_at);
			INSERT INTO countries VALUES (1, 'United States', 'US', '1', '2024-01-02 03:04:05 (UTC)', NULL);
			CREATE TABLE postal_addresses (id, parent_id, parent_type, data, created_at, updated_at);
			INSERT INTO postal_addresses VALUES
				(5, 10, 'Contact', '"city"=>"Austin", "state"=>"TX", "zip_code"=>"78701", "country_id"=>"1", "street_number_and_name"=>"1 Main St", "apartment_number"=>NULL', NULL, NULL),
				(6, 7, 'User', '"city"=>"Elsewhere", "country_id"=>"1"', NULL, NULL);
			CREATE TABLE tasks (id, client_id, matter_id, assignee_id, due_date, title, completed, created_at, updated_at, discarded_at);
			INSERT INTO tasks VALUES (30, 10, 20, 7, '2024-05-01', 'File the form', 1, NULL, NULL, NULL);
			CREATE TABLE practice_areas (id, name, created_at, updated_at);
			INSERT INTO practice_areas VALUES (4, 'Family', NULL, NULL);
			CREATE TABLE firm_users (id, email, phone);
			CREATE TABLE folders (id, name, client_id, matter_id, parent_id, created_at, updated_at);
			INSERT INTO folders VALUES (1, 'Evidence', 10, 20, 0, NULL, NULL), (2, 'Photos', NULL, NULL, 1, NULL, NULL), (3, 'Scans', NULL, NULL, 2, NULL, NULL);
			CREATE TABLE documents (id, title, file_file_name, client_id, matter_id, folder_id, firm_user_id, download_url, discarded_at, created_at, updated_at);
			INSERT INTO documents VALUES (40, 'Passport', 'passport.pdf', 10, 20, 3, 7, 'http://{HostName}/files/40', NULL, NULL, NULL);
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Listener.Close();
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		if (Directory.Exists(Cache)) Directory.Delete(Cache, true);
	}

	private async Task AnswerAsync()
	{
		while (Listener.IsListening)
		{
			var Context = await Listener.GetContextAsync();
			await Context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes($"content of {Context.Request.Url!.AbsolutePath}"));
			Context.Response.Close();
		}
	}

	/// <summary>
	/// The legacy database with the contact rows in place of the contact query.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.Contact> Contacts(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) => new[]
		{
			new Legacy.Contact
			{
				Id = 10, FirstName = "Ana", MiddleName = "", LastName = "Ruiz", CompanyName = "Acme", Email = "ana@ruiz.test",
				Data = null, Settings = null, Created_At = null, Updated_At = null,
			},
		}.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Contacts } };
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
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPostalAddress = new() { Include = true },
		Include_TaskEntry = new() { Include = true },
		Include_TaskEntryRelatedMatter = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion_Latest = new() { Include = true },
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	[Fact]
	public async Task Extract_ContactsAddressesTasksPracticeAreasAndDocuments()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactPostalAddressAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.TaskEntryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => x.Error!.ToString()));
		using var Context = Store.Connect();
		Assert.Equal([("10", "Ana Ruiz", ContactPacketKind.Person)], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Kind)));
		Assert.Equal([("ana@ruiz.test", "10")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// The hstore data of the contact's address is read, its country named from the countries;
		// the user's address is not a contact's.
		Assert.Equal([("Austin", "TX", "78701", "United States", "10")], (await Context.DbSet<PostalAddressPacket>().ToListAsync()).Select(x => (x.Final.City, x.Final.Region, x.Final.PostalCode, x.Final.Country, x.Final.Parent.Id)));

		Assert.Equal([("30", "File the form", TaskEntryPacketStage.Completed)], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Stage)));
		Assert.Equal([("30", "20")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Final.TaskEntry.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([("4", "Family")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)));

		// The document stands under its matter in the path of its folders below the matter's own;
		// its version's content is downloaded into the cache.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal(("Passport", "pdf", "20"), (Document.Final.File.Name, Document.Final.File.Extension, Document.Final.Parent.Id));
		Assert.Equal(FolderNames.JoinFolderName(["Photos", "Scans"]), Document.Final.Folder.RelativePath);
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal("40", Version.Final.DocumentFile.Id);
		Assert.Equal("content of /files/40", File.ReadAllText(Version.Final.Content.FromPath));
	}
}
