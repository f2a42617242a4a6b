using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LandeTro;
using Legacy = UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Tests.Extract.LandeTro;

/// <summary>
/// The LandeTro extractor. The users come from a SQLite database the test builds with the table its
/// query names; the client and category queries name tables in other schemas, which SQLite cannot
/// attach on the reader's connection, and the matter and document queries are in a text table that
/// is not in this repository, so those rows are handed to the database in place of the queries.
/// </summary>
public sealed class ExtractLandeTroTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"landetro-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("landetro-").FullName;
	private readonly TemporaryFile Content = TemporaryFile.Create();

	public ExtractLandeTroTests()
	{
		File.WriteAllText(Content.FullPath, "Dear Cy");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Peeps (EntryId, LoginName, Name, InactiveYN, Flag, Entity, Role);
			INSERT INTO Peeps VALUES (1, 'AL', 'Ann Lee', 'N', 0, 0, 'I'), (2, 'BR', 'Bob Ray', 'Y', 0, 0, 'I'), (3, 'NY', 'New York', 'N', 0, 0, 'O');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
		Content.Dispose();
	}

	private sealed class Database(TemporaryFile Content) : Module.LegacyDatabase
	{
		private static readonly DateTime Day = new(2024, 3, 1);

		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		private Legacy.DocumentFile File(long Id, long Version, string Subject, bool IsDeleted) => new()
		{
			Id = Id, ReferenceCode = 500, Version = Version, Subject = Subject, Extension = "docx", IsDeleted = IsDeleted, File_Date = Day.AddDays(Version),
			ReferenceCode_DocumentCategory = "LTR", ReferenceCode_Client = "C1", ReferenceCode_Matter = "M1",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.Client { Id = 10, ReferenceCode = "C1", FullName = "Cy Dow", AttentionTo = "", Category = "", Opened_At = Day, Closed_At = null, Inactive_At = null }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Matter
				{
					Id = 20, Client_ReferenceCode = "C1", ResponsibleAttorneyUser_ReferenceCode = "AL", ReferenceCode = "M1",
					Description = ["Dow v. Roe", "Lease dispute"], Opened_At = Day, Closed_At = Day.AddDays(30), Inactive_At = null,
				}) },
				{ (Connection, Type, Token) => Rows(new Legacy.DocumentCategory { Id = 30, ReferenceCode = "LTR", Subject = "Letters", IsEnabled = true }) },
				{ (Connection, Type, Token) => Rows(File(40, 1, "Letter draft", true), File(41, 2, "Letter", false)) },
				{ (Connection, Type, Token) => Rows(new Legacy.DocumentFileVersion
				{
					Id = 41, ReferenceCode = 500, Version = 2, Subject = "Letter", Description = "Sent", Extension = "docx", IsDeleted = false, File_Date = Day,
					ReferenceCode_DocumentCategory = "LTR", ReferenceCode_Client = "C1", ReferenceCode_Matter = "M1", Content = Content,
				}) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// The agents' ids: the record's number under its kind's prefix.
	/// </summary>
	private static string Id(string Prefix, long Value) => Frame.PrefixId(Prefix, Value);

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_User = new() { Include = true },
		Include_Contact = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_MatterParticipatingUser = new() { Include = true },
		Include_DocumentCategory = new() { Include = true },
		Include_DocumentFile = new() { Include = true },
		Include_DocumentFileVersion = new(Latest: new() { Include = true }),
		Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
	};

	[Fact]
	public async Task Extract_UsersClientsMattersAndDocuments()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().WithParameter(TypedParameter.From(Content)).As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.ClientAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.DocumentFileVersionAgent>()));

		using var Context = Store.Connect();
		// Only the staff rows are users; an inactive one is closed.
		Assert.Equal([(Id("USR__", 1), "AL", PacketStatus.Active), (Id("USR__", 2), "BR", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal([(Id("CLI__", 10), "Dow")], (await Context.DbSet<ContactPacket>().ToListAsync()).Select(x => (x.Id, x.Final.LastName)));

		// A closed matter takes its first description line as subject; its attorney is found by code.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal((Id("MAT__", 20), PacketStatus.Archived, "Dow v. Roe", "Lease dispute", Id("CLI__", 10)), (Matter.Id, Matter.Final.Status, Matter.Final.Subject, Matter.Final.Description, Matter.Final.ClientContact.Id));
		Assert.Equal([(Id("USR__", 1), CustomFieldDefinitionPacketNames.ResponsibleAttorney)], (await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.Participant.Role)));

		// The document keeps the newest version's name, lives under the matter, and is active while
		// any version is; its version's content is copied under the cache path.
		var Document = Assert.Single(await Context.DbSet<DocumentFilePacket>().ToListAsync());
		Assert.Equal((Id("DOC__", 500), "Letter", PacketStatus.Active, Id("MAT__", 20), Id("DCC__", 30)), (Document.Id, Document.Final.File.Name, Document.Final.Status, Document.Final.Parent.Id, Document.Final.DocumentCategory.Id));
		var Version = Assert.Single(await Context.DbSet<DocumentFileVersionPacket>().ToListAsync());
		Assert.Equal(Id("DOC__", 500), Version.Final.DocumentFile.Id);
		Assert.Equal("Dear Cy", File.ReadAllText(Version.Final.Content.FromPath));
	}
}
