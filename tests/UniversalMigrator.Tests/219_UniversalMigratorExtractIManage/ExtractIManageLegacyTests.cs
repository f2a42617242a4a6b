using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.IManage;

namespace UniversalMigrator.Tests.Extract.IManage;

/// <summary>
/// The legacy iManage extractor reading its library database through its own SQLite connection:
/// users, user categories and the category memberships come into the store.
/// </summary>
public sealed class ExtractIManageLegacyTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Library = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.db");

	public void Dispose()
	{
		SqliteConnection.ClearAllPools();
		File.Delete(Library);
		Store.Dispose();
	}

	/// <summary>
	/// Ann (active, phone with an extension) and Bob (inactive); the category "Partners" holds Ann.
	/// </summary>
	private void FillLibrary()
	{
		using var Connection = new SqliteConnection($"Data Source={Library}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE [User] (US_Id TEXT, US_UID INTEGER, US_FullName TEXT, US_Active TEXT, US_Phone TEXT, US_Phone_Ext TEXT, US_Fax TEXT, US_EmailAddress TEXT);
			INSERT INTO [User] VALUES ('ANN', 1, 'Ann Lee', 'Y', '555 0100', '12', '', 'ann@firm.example'), ('BOB', 2, 'Bob Stone', 'N', '', '', '', '');
			CREATE TABLE User_Category (UC_UID INTEGER, UC_Reference_Code TEXT, UC_Subject TEXT, UC_Active TEXT);
			INSERT INTO User_Category VALUES (7, 'PARTNERS', 'Partners', 'Y');
			CREATE TABLE User_Category_List (US_UID INTEGER, UC_UID INTEGER);
			INSERT INTO User_Category_List VALUES (1, 7);
			""";
		Command.ExecuteNonQuery();
	}

	[Fact]
	public async Task Extract_TheLibrary_MakesUsersCategoriesAndMemberships()
	{
		FillLibrary();
		var Options = new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Library}", ConnectionType = DatabaseConnectionType.Sqlite },
			Include_User = new() { Include = true },
			Include_UserCategory = new() { Include = true },
			Include_UserCategoryParticipatingUser = new() { Include = true },
		};

		var Log = new RunLog();
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserCategoryAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.UserCategoryParticipantAgent>()));

		Assert.Empty(Log.Entries.Where(x => x.Level >= global::Framework.LogLevel.Warning).Select(x => $"{x.Template} {x.Error}"));
		using var Context = Store.Connect();
		// The ids are prefixed by the extractor's id prefixes, whose text is not in the repository, so
		// they read as the prefixes' names.
		var Users = (await Context.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Final.Status, x.Final.FirstName, x.Final.LastName, x.Final.Phone));
		Assert.Equal([(Frame.PrefixId("UserPerson", "ANN"), PacketStatus.Active, "Ann", "Lee", "555 0100 Ext: 12"), (Frame.PrefixId("UserPerson", "BOB"), PacketStatus.Inactive, "Bob", "Stone", "")], Users);
		var Category = Assert.Single(await Context.DbSet<UserCategoryPacket>().ToListAsync());
		Assert.Equal((Frame.PrefixId("UserCategory", "PARTNERS"), "Partners", PacketStatus.Active), (Category.Id, Category.Final.Subject, Category.Final.Status));
		var Member = Assert.Single(await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync());
		Assert.Equal((Category.Id, Frame.PrefixId("UserPerson", "ANN")), (Member.Final.UserCategory.Id, Member.Final.Participant.Id));
	}
}
