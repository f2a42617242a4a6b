using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.TeamConnect;

namespace UniversalMigrator.Tests.Extract.TeamConnect;

/// <summary>
/// The TeamConnect extractor. The users, web addresses and their types are read by the module's
/// own queries from a SQLite database the test builds; the contact and e-mail queries sit in a
/// text table that is not in this repository, so no rows stand in their place.
/// </summary>
public sealed class ExtractTeamConnectTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"teamconnect-{Guid.NewGuid():N}.sqlite");

	public ExtractTeamConnectTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE DBT_Users (UserID, IsActive, DefaultCategory_Id, Contact_Id, Username, Date_Added, AddedBy_User_ID, Date_Modified);
			INSERT INTO DBT_Users VALUES (1, 1, NULL, NULL, 'ann', '2024-01-02', NULL, NULL), (2, 0, NULL, NULL, 'bob', NULL, 1, NULL);
			CREATE TABLE email_address_web_types (primary_key, is_active, display_order, version, parent_id, name);
			INSERT INTO email_address_web_types VALUES (4, 1, 2, 1, NULL, 'office site');
			CREATE TABLE email_address_web_address (primary_key, version, type_id, contact_id, WebAddressname);
			INSERT INTO email_address_web_address VALUES (9, 1, 4, 7, 'https://ray.test'), (10, 1, 5, 7, '');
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
	/// The module's database, with no contacts or e-mail addresses in place of their queries.
	/// </summary>
	private sealed class Database : LegacyDatabase
	{
		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (_, _, _) => AsyncEnumerable.Empty<Contact>() },
				{ (_, _, _) => AsyncEnumerable.Empty<AddressEmail>() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_UsersAndWebAddresses()
	{
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_User = new() { Include = true },
			Include_ContactWebAddress = new() { Include = true },
		};
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(),
			Builder => Builder.RegisterInstance(new Database { Connection = Options.Target_Database }).As<LegacyDatabase>(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.AddressWebAgent>()));

		using var Context = Store.Connect();
		// An inactive user still comes out, marked deleted.
		Assert.Equal([(Frame.PrefixId("user", 1), "ann", PacketStatus.Active), (Frame.PrefixId("user", 2), "bob", PacketStatus.Deleted)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.UserName, x.Final.Status)).Order());
		// The web address takes its type's name and order, and the location the name tells; the
		// blank one is not valid and does not come out.
		var Web = Assert.Single(await Context.DbSet<WebAddressPacket>().ToListAsync());
		Assert.Equal(("https://ray.test", "office site", 2L, AddressPacketLocation.Work, Frame.PrefixId("contact", 7)),
			(Web.Final.Value, Web.Final.Subject, Web.Final.DisplayOrder, Web.Final.Location, Web.Final.Parent.Id));
	}
}
