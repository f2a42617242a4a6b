using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.LandeTro;
using Legacy = UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Tests.Extract.LandeTro;

/// <summary>
/// The LandeTro extractor. The users and offices come from a SQLite database the test builds with
/// the table their queries name; the client, address and category queries name tables in other
/// schemas, which SQLite cannot attach on the reader's connection, and the matter and document
/// queries are in a text table that is not in this repository (`Resources`), so those rows are
/// handed to the database in place of the queries.
/// </summary>
public sealed class ExtractLandeTroTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"landetro-{Guid.NewGuid():N}.sqlite");
	private readonly string Cache = Directory.CreateTempSubdirectory("landetro-").FullName;
	private readonly TemporaryFile Content1 = TemporaryFile.Create();
	private readonly TemporaryFile Content2 = TemporaryFile.Create();

	public ExtractLandeTroTests()
	{
		File.WriteAllText(Content1.FullPath, "Dear Cy");
		File.WriteAllText(Content2.FullPath, "Lease");
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Peeps (EntryId, LoginName, Name, InactiveYN, Flag, Entity, Role);
			INSERT INTO Peeps VALUES (1, 'AL', 'Ann Lee', 'N', 0, 0, 'I'), (2, 'BR', 'Bob Ray', 'Y', 0, 0, 'I'), (3, 'NY', 'New York', 'N', 0, 0, 'O'),
				(4, 'LA', 'Los Angeles', 'N', 0, 0, 'O'), (5, 'XX', 'Old Entity', 'N', 0, 1, 'I');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
		Directory.Delete(Cache, true);
		Content1.Dispose();
		Content2.Dispose();
	}

	private sealed class Database(TemporaryFile Content1, TemporaryFile Content2) : Module.LegacyDatabase
	{
		private static readonly DateTime Day = new(2024, 3, 1);

		private static IAsyncEnumerable<T> Rows<T>(params T[] Values) => Values.ToAsyncEnumerable();

		private static Legacy.DocumentFile File(long Id, long ReferenceCode, long Version, string Subject, bool IsDeleted, string Client, string Matter) => new()
		{
			Id = Id, ReferenceCode = ReferenceCode, Version = Version, Subject = Subject, Extension = "docx", IsDeleted = IsDeleted, File_Date = Day.AddDays(Version),
			ReferenceCode_DocumentCategory = "LTR", ReferenceCode_Client = Client, ReferenceCode_Matter = Matter,
		};

		private static Legacy.DocumentFileVersion Version(long Id, long ReferenceCode, string Description, TemporaryFile Content) => new()
		{
			Id = Id, ReferenceCode = ReferenceCode, Version = 2, Subject = "Letter", Description = Description, Extension = "docx", IsDeleted = false, File_Date = Day,
			ReferenceCode_DocumentCategory = "LTR", ReferenceCode_Client = "C1", ReferenceCode_Matter = "M1", Content = Content,
		};

		private static Legacy.Address Address(long Id, string ParentType, string Client, string Matter, string Type, string Email) => new()
		{
			Id = Id, ParentType = Legacy.AddressParentTypes.Parse(ParentType), Client_ReferenceCode = Client, Matter_ReferenceCode = Matter, DisplayOrder = Id, Type = Type,
			Address1_AttentionTo = "", Address1_Lines = ["1 Main St"], Address1_City = "Austin", Address1_Region = "TX", Address1_PostalCode = "78701",
			Phone_Number = "555-0100", Phone_Extension = "", Email = Email, Website = "dow.test",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(
					new Legacy.Client { Id = 10, ReferenceCode = "C1", FullName = "Cy Dow", AttentionTo = "", Category = "", Opened_At = Day, Closed_At = null, Inactive_At = null },
					new Legacy.Client { Id = 11, ReferenceCode = "C2", FullName = "Eve Poe", AttentionTo = "", Category = "", Opened_At = Day, Closed_At = Day, Inactive_At = null }) },
				// The second matter's attorney code is no user's: it gets no attorney.
				{ (Connection, Type, Token) => Rows(
					new Legacy.Matter { Id = 20, Client_ReferenceCode = "C1", ResponsibleAttorneyUser_ReferenceCode = "AL", ReferenceCode = "M1", Description = ["Dow v. Roe", "Lease dispute"], Opened_At = Day, Closed_At = Day.AddDays(30), Inactive_At = null },
					new Legacy.Matter { Id = 21, Client_ReferenceCode = "C2", ResponsibleAttorneyUser_ReferenceCode = "ZZ", ReferenceCode = "M2", Description = ["Poe estate"], Opened_At = Day, Closed_At = null, Inactive_At = null }) },
				{ (Connection, Type, Token) => Rows(
					Address(50, "Client", "C1", "", "Work", "cy@dow.test"),
					Address(51, " matter ", "C2", "M2", "Home", "")) },
				{ (Connection, Type, Token) => Rows(
					new Legacy.DocumentCategory { Id = 30, ReferenceCode = "LTR", Subject = "Letters", IsEnabled = true },
					new Legacy.DocumentCategory { Id = 31, ReferenceCode = "PLD", Subject = "Pleadings", IsEnabled = false }) },
				// The second document's matter code is no matter of its client: it lives under the client.
				// Its newer version, of a lower row id, names another category.
				{ (Connection, Type, Token) => Rows(File(40, 500, 1, "Letter draft", true, "C1", "M1"), File(41, 500, 2, "Letter", false, "C1", "M1"), File(42, 501, 1, "Lease", false, "C2", "M9"),
					File(39, 501, 2, "Lease", false, "C2", "M9") with { ReferenceCode_DocumentCategory = "PLD" }) },
				{ (Connection, Type, Token) => Rows(Version(41, 500, "Sent", Content1), Version(42, 501, "", Content2)) },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	/// <summary>
	/// The agents' ids: the record's number under its kind's prefix.
	/// </summary>
	private static string Id(string Prefix, long Value) => Frame.PrefixId(Prefix, Value);

	[Fact]
	public async Task Extract_OfficesUsersClientsMattersAddressesAndDocuments()
	{
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_DocumentContent_CachePath = new() { Enabled = true, Value = Cache },
		});
		await EngineRun.RunAsync(Options, Store, new RunLog(), new Database(Content1, Content2) { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		Assert.Equal([(Id("OFF__", 3), "New York"), (Id("OFF__", 4), "Los Angeles")], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Only the staff rows are users; an inactive one is closed.
		Assert.Equal([(Id("USR__", 1), "AL", PacketStatus.Active), (Id("USR__", 2), "BR", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Status)));
		Assert.Equal([(Id("CLI__", 10), "Dow", PacketStatus.Active), (Id("CLI__", 11), "Poe", PacketStatus.Inactive)],
			(await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.LastName, x.Final.Status)));

		// A closed matter takes its first description line as subject; its attorney is found by code.
		Assert.Equal([(Id("MAT__", 20), PacketStatus.Archived, "Dow v. Roe", "Lease dispute", Id("CLI__", 10)), (Id("MAT__", 21), PacketStatus.Open, "Poe estate", "", Id("CLI__", 11))],
			(await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.Subject, x.Final.Description, x.Final.ClientContact.Id)));
		Assert.Equal([(Id("MAT__", 20), Id("USR__", 1), CustomFieldDefinitionPacketNames.ResponsibleAttorney)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Matter.Id, x.Final.Participant.Id, x.Final.Participant.Role)));

		// An address row belongs to its client, or to the matter of its client and matter codes; a
		// blank e-mail address makes none.
		var Parents = new[] { (Id("CLI__", 10), MigrationDbContextTables.ContactPacket), (Id("MAT__", 21), MigrationDbContextTables.MatterPacket) };
		Assert.Equal(Parents, (await Context.DbSet<PostalAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type)));
		Assert.Equal(Parents, (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type)));
		Assert.Equal(Parents, (await Context.DbSet<WebAddressPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Final.Parent.Id, x.Final.Parent.Type)));
		Assert.Equal([("cy@dow.test", Id("CLI__", 10))], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));

		Assert.Equal([(Id("DCC__", 30), "Letters", PacketStatus.Active), (Id("DCC__", 31), "Pleadings", PacketStatus.Inactive)],
			(await Context.DbSet<DocumentCategoryPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Subject, x.Final.Status)));
		// A document keeps its newest version's name and category and lives under its matter (else
		// its client); it is active while any version is.
		Assert.Equal([(Id("DOC__", 500), "Letter", PacketStatus.Active, Id("MAT__", 20), Id("DCC__", 30)), (Id("DOC__", 501), "Lease", PacketStatus.Active, Id("CLI__", 11), Id("DCC__", 31))],
			(await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.File.Name, x.Final.Status, x.Final.Parent.Id, x.Final.DocumentCategory.Id)));
		// Each version's content is copied under the cache path; a version's description is its note.
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([(Id("VER__", 41), Id("DOC__", 500), "Dear Cy"), (Id("VER__", 42), Id("DOC__", 501), "Lease")],
			Versions.Select(x => (x.Id, x.Final.DocumentFile.Id, File.ReadAllText(x.Final.Content.FromPath))));
		Assert.Equal([(Id("VER__", 41), "Sent")], (await Context.DbSet<NotePacket>().ToListAsync()).Select(x => (x.Final.Parent.Id, x.Final.Description.Text)));
	}
}
