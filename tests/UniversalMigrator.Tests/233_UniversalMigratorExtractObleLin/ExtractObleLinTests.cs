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
/// The ObleLin extractor, every include on. The rate classes are read by their own query from a SQLite database
/// holding the table and columns that its name table gives; the key fields, sign-ins, offices
/// and practice areas, whose queries are SQL Server's or sit in tables not in this repository, are handed to the legacy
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
			INSERT INTO TableName VALUES (30, 0, 0, 1, 5, 'STD', 'Standard', NULL, NULL, 250, 0, 0, 0, 0, 0, 0, '', '', '2024-03-01', 'ANN', NULL, 'nobody'),
				(31, 0, 0, 3, 6, 'PRE', 'Premium', NULL, NULL, 400, 0, 0, 0, 0, 0, 0, '', '', '2024-03-02', 'bob', NULL, 'ann');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.KeyField KeyField(long Id, Legacy.RecordType Type, string ClientCode, string MatterCode, string LastName) => new()
	{
		Id = Id, RecordType = Type, ClientCode = ClientCode, MatterCode = MatterCode, MatterDescription = MatterCode, ContactFullName = LastName,
		FirstName = "", MiddleName = "", LastName = LastName, Title = "", Suffix = "", Salutation = "", Note = "", BillingNote = "",
		PracticeAreaId = null, Date_Opened = null, Date_Closed = null, OfficeId = null, DepartmentId = null, BillCycleId = null, InterestRate = null,
		IsBillable = true, IsExpenseBillable = true, IsTaxable = false, PrintStatement = false,
		BillableStatus = Legacy.EntityStatus.Active, Status = Legacy.EntityStatus.Active,
		Created_At = null, Updated_At = null, Created_By_Login = "", Updated_By_Login = "",
	};

	/// <summary>
	/// The legacy database with the key fields, sign-ins, offices and practice areas in place of their queries.
	/// </summary>
	private sealed class Database : Module.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.KeyField> KeyFields(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[]
			{
				KeyField(1, Legacy.RecordType.Matter, "C1", "001", ""), KeyField(2, Legacy.RecordType.Contact, "C1", "", "Dow"),
				KeyField(3, Legacy.RecordType.Matter, "C2", "001", ""), KeyField(4, Legacy.RecordType.Contact, "C2", "", "Poe"),
			}.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.UserLogin> Logins(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { new Legacy.UserLogin { Id = 5, UserId = 5, UserName = "ann", Password = "secret" }, new Legacy.UserLogin { Id = 6, UserId = 6, UserName = "Bob", Password = "" } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Office> Offices(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { new Legacy.Office { Id = 1, ReferenceCode = "NY", Description = "New York", Created_At = null }, new Legacy.Office { Id = 2, ReferenceCode = "LA", Description = "Los Angeles", Created_At = null } }.ToAsyncEnumerable();

		private static Legacy.PracticeArea PracticeArea(long Id, string Description) => new()
		{
			Id = Id, Description = Description, InActiveDate = null, Created_At = null, Created_By_Login = "", Updated_At = null, Updated_By_Login = "",
		};

		private static IAsyncEnumerable<Legacy.PracticeArea> PracticeAreas(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token) =>
			new[] { PracticeArea(1, "Litigation"), PracticeArea(2, "Family") }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { KeyFields }, { Logins }, { Offices }, { PracticeAreas } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options => EngineRun.EveryInclude(new Module.MigrationEngineOptions
	{
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
	});

	[Fact]
	public async Task Extract_RateClassesAndKeyFields()
	{
		// Unserved (their queries are SQL Server's or sit in Sqlator, LegacyQueries and a.bv, which are
		// not in this repository, and no rows are handed in their place yet): activity codes,
		// categories, task codes and templates, addresses, payable invoices, receivable payments, bank
		// accounts, the chart of accounts, custom field definitions and values, the billing cycle,
		// currency, department, tax return and vendor type presets, ledger transactions, invoices,
		// expense types, transactions and their sessions, users, user categories and vendors; their
		// readers fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Options.Target_Database });

		using var Context = Store.Connect();
		// A key field of the matter kind is a matter whose client is the contact key field with its
		// client code; the contact one a contact.
		var Contacts = (await Context.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Final.ReferenceCode).ToList();
		Assert.Equal([("C1", "Dow"), ("C2", "Poe")], Contacts.Select(x => (x.Final.ReferenceCode, x.Final.LastName)));
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Final.ClientContact.Id == Contacts[1].Id).ToList();
		Assert.Equal([Contacts[0].Id, Contacts[1].Id], Matters.Select(x => x.Final.ClientContact.Id));

		// One table stands here for both the rate classes' and their categories' hidden tables, so
		// each row is a category too. A rate class's author is the user who signs in under its
		// creator's name, in any case; an updater whom no sign-in names is no user.
		var RateClasses = (await Context.DbSet<RateClassPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("RateClass,30", "STD", "Standard"), ("RateClass,31", "PRE", "Premium"), ("RateClassCategory,30", "STD", "Standard"), ("RateClassCategory,31", "PRE", "Premium")],
			RateClasses.Select(x => (x.Id, x.Final.ReferenceCode, x.Final.Description)));
		var (Ann, Bob) = (Frame.PrefixId(MigrationDbContextTables.User, 5L), Frame.PrefixId(MigrationDbContextTables.User, 6L));
		Assert.Equal([(Ann, ""), (Bob, Ann)], RateClasses.Take(2).Select(x => (x.Final.Created.By.Id, x.Final.Updated.By.Id ?? "")));
		Assert.Equal([("RateClass,30", Matters[0].Id, MigrationDbContextTables.MatterPacket), ("RateClass,31", Matters[1].Id, MigrationDbContextTables.MatterPacket)],
			(await Context.DbSet<RateClassAssignedToEntityPacket>().ToListAsync()).Select(x => (x.Final.RateClass.Id, x.Final.AssignedTo.Id, x.Final.AssignedTo.Type)).Order());
		Assert.Equal([("LA", "Los Angeles"), ("NY", "New York")], (await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Description)).Order());
		Assert.Equal(["Family", "Litigation"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Final.Description).Order());
	}
}
