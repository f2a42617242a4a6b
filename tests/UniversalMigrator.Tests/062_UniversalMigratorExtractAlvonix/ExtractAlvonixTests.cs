using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.Alvonix.Legacy;
using Module = UniversalMigrator.Extract.Alvonix;

namespace UniversalMigrator.Tests.Extract.Alvonix;

/// <summary>
/// The Alvonix extractor over a SQLite database holding the contacts table whose query the contact
/// record gives, its columns named as the contact column table names them. The other queries name
/// a SQL Server schema or sit in the query table, which is not in this repository, so the users,
/// picklists, matters and their clients are handed to the legacy database in their place.
/// </summary>
public sealed class ExtractAlvonixTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"alvonix-{Guid.NewGuid():N}.sqlite");

	public ExtractAlvonixTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE Contacts (ContactId, Id, ContactTypeId, GenderId, EthnicityId, HairColorId, EyeColorId, Name1, Name2, Name3, MaidenName, MaritalStatus, Title,
				Phone_Day, Phone_Evening, Phone_Cell, Fax, Email, CreateDate, UpdateDate, Custom_AlienNumber, DisplayNumber_External, DisplayNumber_Internal, Custom_SSN,
				Custom_DateOfBirth, Custom_GenderId, Custom_Birth_City, Custom_Birth_Region, Custom_Birth_Country, Custom_Nationality);
			INSERT INTO Contacts VALUES
				(1, 1, 1, 0, 0, 0, 0, 'Ana', '', 'Ruiz', '', '', 'Dr', '555-0101', '', '555-0102', '', 'ana@ruiz.test', '2024-01-02', '2024-01-03', 'A123', '', 'C-1', '', NULL, 0, '', '', '', ''),
				(2, 2, 2, 0, 0, 0, 0, 'Bolt Inc', '', '', '', '', '', '', '', '', '', '', '2024-01-02', '2024-01-03', '', '', 'C-2', '', NULL, 0, '', '', '', '');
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
	/// The legacy database with the rows whose queries cannot run here in place of those queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<T> Rows<T>(params T[] Items) => Items.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => Rows(new Legacy.ContactTypePicklistOption { Id = 1, Subject = "Person", Code = "" }, new Legacy.ContactTypePicklistOption { Id = 2, Subject = "Company", Code = "" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.UserTypePicklistOption { Id = 3, Subject = "Attorney", Code = "" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterStagePicklistOption { Id = 4, Subject = MatterStageIds.Closed, Code = "" }) },
				{ (Connection, Type, Token) => Rows(new Legacy.User
				{
					Id = 7, UserTypeId = 3, First_Name = "Lee", Middle_Name = "", Last_Name = "Park", Phone_Work = "", Phone_Mobile = "555-0107", Fax = "", Email = "lee@firm.test",
					Created_At = new(2024, 1, 1),
				}) },
				{ (Connection, Type, Token) => Rows(new Legacy.MatterClient { MatterId = 20, ContactId = 1 }) },
				{ (Connection, Type, Token) => Rows(new Legacy.Matter
				{
					Id = 20, DisplayNumber_Internal = "M-20", DisplayNumber_External = "", Description = "Ruiz visa", MatterStatusId = 4, MatterStatusDate = new(2024, 6, 1),
					PracticeAreaId = 5, Custom_Filing_Id = null, OfficeDocumentId = null, Created_At = new(2024, 1, 1), Created_By = "7", Updated_At = new(2024, 6, 1), Updated_By = "7",
				}) },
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
		Include_Contact = new() { Include = true },
		Include_ContactEmailAddress = new() { Include = true },
		Include_ContactPhoneNumber = new() { Include = true },
		Include_User = new() { Include = true },
		Include_Matter = new() { Include = true },
	};

	[Fact]
	public async Task Extract_ContactsUsersAndMatters()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log, x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.ContactAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.MatterAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Error is not null).Select(x => x.Error!.ToString()));
		using var Context = Store.Connect();
		// The person type makes a person; any other type a business.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.FullName, x.Final.Kind, x.Final.ReferenceCode));
		Assert.Equal([("1", "Ana Ruiz", ContactPacketKind.Person, "C-1"), ("2", "Bolt Inc", ContactPacketKind.Business, "C-2")], Contacts);
		Assert.Equal([("ana@ruiz.test", "1")], (await Context.DbSet<EmailAddressPacket>().ToListAsync()).Select(x => (x.Final.Value, x.Final.Parent.Id)));
		// Blank phone slots make nothing.
		Assert.Equal(["555-0101", "555-0102"], (await Context.DbSet<PhoneAddressPacket>().ToListAsync()).Select(x => x.Final.PhoneNumber).Order());

		Assert.Equal([("7", "Lee", "Park", "Attorney")], (await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FirstName, x.Final.LastName, x.Final.Title)));

		// The matter stands under its first client; its closed stage makes the status date its
		// closing date.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("M-20", "1", "4", "5"), (Matter.Final.ReferenceCode, Matter.Final.ClientContact.Id, Matter.Final.MatterStage.Id, Matter.Final.PracticeArea.Id));
		Assert.Null(Matter.Final.Date_Opened);
		Assert.NotNull(Matter.Final.Date_Closed);
	}
}
