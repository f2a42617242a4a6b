using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Legacy = UniversalMigrator.Extract.ObleLin.Legacy;
using Module = UniversalMigrator.Extract.ObleLin;

namespace UniversalMigrator.Tests.Extract.ObleLin;

/// <summary>
/// The ObleLin extractor. The rate classes are read by their own query from a SQLite database
/// holding the table and columns that its name table gives; the key fields and sign-ins, whose
/// queries are SQL Server's or sit in tables not in this repository, are handed to the legacy
/// database in place of those queries.
/// </summary>
public sealed class ExtractObleLinTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"oblelin-{Guid.NewGuid():N}.sqlite");

	public ExtractObleLinTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE TableName (Id, RateCategoryID, UserCategoryID, KeyFieldId, UserId, ReferenceCode, Description, Date_From, Date_Till, HourlyRate,
				OfficeId, DepartmentId, ProcessCodeId, TriggerCodeId, TaskCodeId, TowId, Notes, Cateogry, Created_At, Created_By, Updated_At, Updated_By);
			INSERT INTO TableName VALUES (30, 0, 0, 1, 5, 'STD', 'Standard', NULL, NULL, 250, 0, 0, 0, 0, 0, 0, '', '', '2024-03-01', 'ANN', NULL, 'nobody');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.KeyField KeyField(long Id, Legacy.RecordType Type, string MatterCode, string LastName) => new()
	{
		Id = Id, RecordType = Type, ClientCode = "C1", MatterCode = MatterCode, MatterDescription = MatterCode, ContactFullName = LastName,
		FirstName = "", MiddleName = "", LastName = LastName, Title = "", Suffix = "", Salutation = "", Note = "", BillingNote = "",
		PracticeAreaId = null, Date_Opened = null, Date_Closed = null, OfficeId = null, DepartmentId = null, BillCycleId = null, InterestRate = null,
		IsBillable = true, IsExpenseBillable = true, IsTaxable = false, PrintStatement = false,
		BillableStatus = Legacy.EntityStatus.Active, Status = Legacy.EntityStatus.Active,
		Created_At = null, Updated_At = null, Created_By_Login = "", Updated_By_Login = "",
	};

	/// <summary>
	/// The legacy database with the key fields and sign-ins in place of their queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.KeyField> KeyFields(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { KeyField(1, Legacy.RecordType.Matter, "001", ""), KeyField(2, Legacy.RecordType.Contact, "", "Dow") }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.UserLogin> Logins(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { new Legacy.UserLogin { Id = 5, UserId = 5, UserName = "ann", Password = "secret" } }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { KeyFields }, { Logins } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_RateClass = new() { Include = true },
		Include_RateClassAssignedToMatter = new() { Include = true },
		Include_Matter = new() { Include = true },
		Include_Contact = new() { Include = true },
	};

	[Fact]
	public async Task Extract_RateClassesAndKeyFields()
	{
		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(
				IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassAgent>(),
				IMigrationEngineActions.InvokeAgent<Module.Agents.KeyFieldAgent>()));

		using var Context = Store.Connect();
		// A key field of the matter kind is a matter whose client is the contact key field with its
		// client code; the contact one a contact.
		var Contact = Assert.Single(await Context.DbSet<ContactPacket>().ToListAsync());
		Assert.Equal(("C1", "Dow"), (Contact.Final.ReferenceCode, Contact.Final.LastName));
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(Contact.Id, Matter.Final.ClientContact.Id);

		// The rate class's author is the user who signs in under its creator's name, in any case;
		// an updater whom no sign-in names is no user.
		var RateClass = Assert.Single(await Context.DbSet<RateClassPacket>().ToListAsync());
		Assert.Equal(("STD", "Standard"), (RateClass.Final.ReferenceCode, RateClass.Final.Description));
		Assert.Equal(Frame.PrefixId(MigrationDbContextTables.User, 5L), RateClass.Final.Created.By.Id);
		Assert.True(string.IsNullOrEmpty(RateClass.Final.Updated.By.Id));
		var Assigned = Assert.Single(await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync());
		Assert.Equal((RateClass.Id, Matter.Id, MigrationDbContextTables.MatterPacket), (Assigned.Final.RateClass.Id, Assigned.Final.AssignedTo.Id, Assigned.Final.AssignedTo.Type));
	}
}
