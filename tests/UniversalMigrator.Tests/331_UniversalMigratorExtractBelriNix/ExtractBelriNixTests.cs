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
/// The BelriNix engine with every include on, over a SQLite database the test builds with the
/// matter, participant and note tables that their queries name; the office, picklist and billing
/// queries are in text tables that are not in this repository, so their rows are handed to the
/// database in place of them. The other readers' queries are in those tables too and stay unserved.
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
			INSERT INTO matter VALUES ('M8', 'x', 'Doe Estate', '2024-08', 'C-2', '', 0, 'WILLS', 0, 0, 0, 0, 0, 0, 0, '', 'K8', 'ZZ', '2024-02-03', NULL, NULL, NULL, 'U1');
			CREATE TABLE notes (notes_id, "date", "[date]", category, subject, "desc", userid, parent_table, parent_id, container_table, container_id, timestamp, timestmp, updated_by);
			INSERT INTO notes VALUES ('N1', NULL, NULL, '', '', 'Drafted the reply', 'U1', 0, 0, 0, 0, NULL, NULL, 'U1');
			INSERT INTO notes VALUES ('N2', NULL, NULL, '', '', 'Filed the will', 'U1', 0, 0, 0, 0, NULL, NULL, 'U1');
			CREATE TABLE matter_participants (participantid, matter_id, contact_id, userid, roleid);
			INSERT INTO matter_participants VALUES ('P1', 'M7', 'K9', '0', 'R1'), ('P2', 'M8', '0', 'U1', 'R2'), ('P3', 'M8', 'K8', '0', 'R9');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private sealed class Database : Module.LegacyDatabase
	{
		private static Legacy.Activity Activity(string Id, Legacy.ActivityType Type, Legacy.ActivityRateType RateType) => new()
		{
			Id = Id, Parent = Legacy.PolymorphicReference.Create("M7", Legacy.ObjectType.Matter), Container = Legacy.PolymorphicReference.Create("", Legacy.ObjectType.Unknown),
			Type = Type, RateType = RateType, TimeActivityCategoryId = "T1", ExpenseActvitityCategoryId = "E1", InvoiceId = "", Date = new(2024, 3, 1),
			Rate = 200, Units_Billed = 1.5m, Total_Billed = 250, UserId = "U1", Description = "Call", DescriptionNoteId = "N1",
		};

		private static Legacy.PicklistItem Picklist(string Id, string CategoryId, string Subject) => new() { Id = Id, PicklistItemCategoryId = CategoryId, Subject = Subject, Status = true };

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers
			{
				{ (Connection, Type, Token) => new[]
				{
					Picklist("R1", Legacy.PicklistItemCategoryIds.Null, "Client"), Picklist("R2", Legacy.PicklistItemCategoryIds.Null, "Attorney"),
					Picklist("C1", Legacy.PicklistItemCategoryIds.CalendarEntryCategory, "Hearing"), Picklist("C2", Legacy.PicklistItemCategoryIds.CalendarEntryCategory, "Deposition"),
					Picklist("T1", Legacy.PicklistItemCategoryIds.TaskCategory, "Follow-up") with { Status = false },
				}.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[] { new Legacy.Office { Id = "O1", ReferenceCode = "NY", Subject = "New York", InstallPath = "" }, new Legacy.Office { Id = "O2", ReferenceCode = "LA", Subject = "Los Angeles", InstallPath = "" } }.ToAsyncEnumerable() },
				{ (Connection, Type, Token) => new[]
				{
					Activity("A1", Legacy.ActivityType.Time, Legacy.ActivityRateType.Hourly),
					Activity("A2", Legacy.ActivityType.Expense, Legacy.ActivityRateType.Unknown),
					Activity("A3", Legacy.ActivityType.Time, Legacy.ActivityRateType.Unknown),
					Activity("A4", Legacy.ActivityType.Time, Legacy.ActivityRateType.Hourly) with { Parent = Legacy.PolymorphicReference.Create("M8", Legacy.ObjectType.Matter), DescriptionNoteId = "N2" },
					Activity("A5", Legacy.ActivityType.Time, Legacy.ActivityRateType.Hourly) with { Parent = Legacy.PolymorphicReference.Create("E1", Legacy.ObjectType.EmailM) },
				}.ToAsyncEnumerable() },
			};
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_EveryInclude_MakesMattersParticipantsAndActivities()
	{
		var Connection = new LegacyDatabaseConnection { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };
		// The readers whose query texts are in text tables not in this repository fail on the
		// test's database (no such table); their agents stop there.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_Database = new() { ConnectionString = Connection.ConnectionString, ConnectionType = DatabaseConnectionType.Sqlite },
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
		}), Store, new RunLog(), x => x is SqliteException, new Database { Connection = Connection });

		using var Context = Store.Connect();
		// The matters, M7's referrer as a custom field value, and M7's office found by reference
		// code; M8 names an office code that no office has, so it gets no office link.
		var Matters = (await Context.DbSet<MatterPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("M7", "2024-07", "Smith v. Jones", "PI"), ("M8", "2024-08", "Doe Estate", "WILLS")], Matters.Select(x => (x.Key, x.Value.ReferenceCode, x.Value.Subject, x.Value.PracticeArea.Id)).Order());
		Assert.Equal(["K8", "K9"], (await Context.DbSet<CustomFieldValuePacket>().ToListAsync()).Select(x => x.Final.Value).Order());
		Assert.Equal([(Frame.PrefixId(Module.Agents.CollisionCategory.Office, "O1"), "M7")], (await Context.DbSet<OfficeParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Office.Id, x.Final.Participant.Id)));

		// Each participant row links its matter to its contact or its user in the role that the
		// picklist names; a side without an id gives no link, and a role id that the picklist
		// lacks gives the undefined role.
		Assert.Equal([
			(Frame.AggregateId("P1", MigrationDbContextTables.ContactPacket), "M7", MigrationDbContextTables.ContactPacket, "K9", "Client"),
			(Frame.AggregateId("P2", MigrationDbContextTables.UserPacket), "M8", MigrationDbContextTables.UserPacket, "U1", "Attorney"),
			(Frame.AggregateId("P3", MigrationDbContextTables.ContactPacket), "M8", MigrationDbContextTables.ContactPacket, "K8", Module.Agents.Undefined.String)],
			(await Context.DbSet<MatterParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Matter.Id, x.Final.Participant.Type, x.Final.Participant.Id, x.Final.Participant.Role)).Order());

		// The picklist's calendar and task categories, with their statuses.
		Assert.Equal([("C1", "Hearing"), ("C2", "Deposition")], (await Context.DbSet<CalendarEntryCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		Assert.Equal(("T1", "Follow-up", PacketStatus.Deleted), Assert.Single(await Context.DbSet<TaskEntryCategoryPacket>().ToListAsync()) is var TaskCategory ? (TaskCategory.Id, TaskCategory.Final.Subject, TaskCategory.Final.Status) : default);

		// An hourly time entry becomes a time activity with its note's text; an expense is one unit
		// at its billed total; a time entry with no rate type gives nothing. An entry under an e-mail
		// hangs off that e-mail's communication.
		var Times = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).ToDictionary(x => x.Id, x => x.Final);
		Assert.Equal([("A1", "M7"), ("A4", "M8"), ("A5", Frame.PrefixId(Module.Agents.CollisionCategory.EmailM, "E1"))], Times.Select(x => (x.Key, x.Value.Parent.Id)).Order());
		Assert.Equal(MigrationDbContextTables.CommunicationPacket, Times["A5"].Parent.Type);
		Assert.Equal((TimeSpan.FromHours(1.5), 250m), (Times["A1"].Duration, Times["A1"].Total.Override));
		Assert.Contains("Drafted the reply", Times["A1"].Description);
		Assert.Contains("Filed the will", Times["A4"].Description);
		var Expense = Assert.Single(await Context.DbSet<ExpenseActivityPacket>().ToListAsync());
		Assert.Equal(("A2", 250m, 1m), (Expense.Id, Expense.Final.Unit.Rate, Expense.Final.Unit.Count));
	}
}
