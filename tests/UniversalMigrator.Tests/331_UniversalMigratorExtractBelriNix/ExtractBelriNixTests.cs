using Autofac;
using Framework;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.BelriNix;
using Legacy = UniversalMigrator.Extract.BelriNix.Legacy;

namespace UniversalMigrator.Tests.Extract.BelriNix;

/// <summary>
/// The BelriNix agents over a SQLite database the test builds with the matter and note tables that
/// their queries name, run through the module's own engine phases and options; the office and billing
/// queries are in text tables that are not in this repository, so their rows are handed to the
/// database in place of them.
/// </summary>
public sealed class ExtractBelriNixTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"belrinix-{Guid.NewGuid():N}.sqlite");

	public ExtractBelriNixTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE matter (matter_id, status, subject, matterreferencecode, clientreferencecode, closedreferencecode, LocationID, practicearea1id, practicearea2id, practicearea3id,
				filerelidmgr1, filerelidmgr2, filerelidmgr3, costcenterid, reasonclosedid, defensecode, referredby_ContactId, officereferencecode, date_opened, date_closed, timestamp, timestmp, updated_by);
			INSERT INTO matter VALUES ('M7', 'x', 'Smith v. Jones', '2024-07', 'C-1', '', 0, 'PI', 0, 0, 0, 0, 0, 0, 0, '', 'K9', 'NY', '2024-01-02', NULL, NULL, NULL, 'U1');
			CREATE TABLE notes (notes_id, "date", "[date]", category, subject, "desc", userid, parent_table, parent_id, container_table, container_id, timestamp, timestmp, updated_by);
			INSERT INTO notes VALUES ('N1', NULL, NULL, '', '', 'Drafted the reply', 'U1', 0, 0, 0, 0, NULL, NULL, 'U1');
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
	/// The module's own engine, opened only to hand its phases to the run.
	/// </summary>
	private sealed class Engine : Module.MigrationEngine
	{
		public IMigrationEnginePhase[] Phases => [.. GetCustomMigrationEnginePhases()];
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.Activity Activity(string Id, Legacy.ActivityType Type, Legacy.ActivityRateType RateType) => new()
		{
			Id = Id, Parent = Legacy.PolymorphicReference.Create("M7", Legacy.ObjectType.Matter), Container = Legacy.PolymorphicReference.Create("", Legacy.ObjectType.Unknown),
			Type = Type, RateType = RateType, TimeActivityCategoryId = "T1", ExpenseActvitityCategoryId = "E1", InvoiceId = "", Date = new(2024, 3, 1),
			Rate = 200, Units_Billed = 1.5m, Total_Billed = 250, UserId = "U1", Description = "Call", DescriptionNoteId = "N1",
		};

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[] { new Legacy.Office { Id = "O1", ReferenceCode = "NY", Subject = "New York", InstallPath = "" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					Activity("A1", Legacy.ActivityType.Time, Legacy.ActivityRateType.Hourly),
					Activity("A2", Legacy.ActivityType.Expense, Legacy.ActivityRateType.Unknown),
					Activity("A3", Legacy.ActivityType.Time, Legacy.ActivityRateType.Unknown),
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_MattersAndActivities()
	{
		await EngineRun.RunAsync(new Module.MigrationEngineOptions
		{
			Project_Database = Store.Connection,
			Project_Create = new() { Include = true },
			Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
			Include_Matter = new() { Include = true },
			Include_MatterCustomFieldValue = new() { Include = true },
			Include_OfficeParticipatingMatter = new() { Include = true },
			Include_TimeActivity = new(Billed: new() { Include = true }, Unbilled: new() { Include = true }),
			Include_ExpenseActivity = new(Billed: new() { Include = true }, Unbilled: new() { Include = true }),
		}, new Module.Localizer(), Store, new RunLog(), x => x.RegisterType<Database>().As<Module.LegacyDatabase>().InstancePerLifetimeScope(),
			[IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()), .. new Engine().Phases]);

		using var Context = Store.Connect();
		// The matter, its referrer as a custom field value, and its office found by reference code.
		var Matter = Assert.Single(await Context.DbSet<MatterPacket>().ToListAsync());
		Assert.Equal(("M7", "2024-07", "Smith v. Jones", "PI"), (Matter.Id, Matter.Final.ReferenceCode, Matter.Final.Subject, Matter.Final.PracticeArea.Id));
		Assert.Equal(["K9"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final.Value));
		Assert.Equal([Frame.PrefixId(Module.Agents.CollisionCategory.Office, "O1")], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => x.Final.Office.Id));

		// An hourly time entry becomes a time activity with its note's text; an expense is one unit
		// at its billed total; a time entry with no rate type gives nothing.
		var Time = Assert.Single(await Context.DbSet<TimeActivityPacket>().ToListAsync());
		Assert.Equal(("A1", TimeSpan.FromHours(1.5), 250m, "M7"), (Time.Id, Time.Final.Duration, Time.Final.Total.Override, Time.Final.Parent.Id));
		Assert.Contains("Drafted the reply", Time.Final.Description);
		var Expense = Assert.Single(await Context.DbSet<ExpenseActivityPacket>().ToListAsync());
		Assert.Equal(("A2", 250m, 1m), (Expense.Id, Expense.Final.Unit.Rate, Expense.Final.Unit.Count));
	}
}
