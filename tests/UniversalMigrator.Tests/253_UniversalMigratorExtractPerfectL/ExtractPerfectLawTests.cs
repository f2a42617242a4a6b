using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PerfectLaw;

namespace UniversalMigrator.Tests.Extract.PerfectLaw;

/// <summary>
/// The PerfectLaw extractor over a SQLite database holding the tables whose queries the records
/// give: rates, offices, practice areas, activity and task codes, attorney types, expense
/// templates, attorneys and calendar entries. The time entries' and locations' queries sit in a
/// hidden table that is not in this repository, so their rows are handed to the legacy database in
/// place of those queries.
/// Unserved: every other reader. Its query or columns are in hidden tables (billed time, related
/// party roles, vendors, participating matters and related parties, matter notes, archived calendar
/// entries, calendar users, the document, invoice balance, column definition and client tables),
/// or it is SQL Server text that SQLite does not run (# in column names of rate participants and
/// matter users, OUTER APPLY of the unbilled and billed expenses, the invoices' joins).
/// </summary>
public sealed class ExtractPerfectLawTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Source = Path.Combine(Path.GetTempPath(), $"perfectlaw-{Guid.NewGuid():N}.sqlite");

	public ExtractPerfectLawTests()
	{
		using var Connection = new SqliteConnection($"Data Source={Source}");
		Connection.Open();
		using var Command = Connection.CreateCommand();
		Command.CommandText = """
			CREATE TABLE PR_Multiteam_Data (MD_1_Code, MD_1_Description, MD_Multiteam_Code);
			INSERT INTO PR_Multiteam_Data VALUES ('STD', 'Standard', 'BL_RATE'), ('STD', 'Standard', 'BL_RATE'), ('PRM', 'Premium', 'BL_RATE'), ('X', 'Other', 'OTHER');
			CREATE TABLE PL_VOActionedAt (PV_KeyCombo, PV_Value, PV_UserField1, PV_IsInactive, PV_Identifier, PV_Array);
			INSERT INTO PL_VOActionedAt VALUES ('NY', 'New York', '', 0, '', 1), ('LA', 'Los Angeles', '', 1, '', 2), (NULL, 'None', '', 0, '', 3);
			CREATE TABLE PR_PBMiscCodes (PBCC_Character1, PBCC_Character2, PBCC_Character3, PBCC_Character4, PBCC_Inactive);
			INSERT INTO PR_PBMiscCodes VALUES ('LIT', 'Litigation', 'UC-SPEC-REQUIRED', NULL, 0), ('SD_AZ1', 'Arizona', 'UC-SPEC-REQUIRED', 'FAM', 0);
			CREATE TABLE PL_VOMatterTypes (PV_KeyCombo, PV_Value);
			INSERT INTO PL_VOMatterTypes VALUES ('FAM', 'Family'), ('TAX', 'Tax');
			CREATE TABLE accounts (account_no, description, account_type);
			INSERT INTO accounts VALUES ('100', 'Research', 'C'), ('200', 'Drafting', 'C'), ('-Y', 'Closed', 'C'), ('300', 'Bank', 'A');
			CREATE TABLE tasks (Code, Description);
			INSERT INTO tasks VALUES ('L110', 'Fact finding'), ('L120', 'Analysis'), ('L110', 'Fact finding again'), ('L130', 'Hearing');
			CREATE TABLE atty_type (atty_typeid, description);
			INSERT INTO atty_type VALUES (1, 'Partner'), (2, 'Associate');
			CREATE TABLE ExpenseActivityTemplate (ExpenseActivityTemplateId, COMPANYCODE, UnitPrice, UnitName);
			INSERT INTO ExpenseActivityTemplate VALUES ('E1', 'NEW', 0.25, 'Page'), ('E2', 'NEW', 0, 'Hour'), ('E3', 'OLD', 1, 'Mile');
			CREATE TABLE attorneys (initials, atty_typeID, officeID, Name_Last, Email, Email1, active);
			INSERT INTO attorneys VALUES ('AL', 1, 'NY', 'Ann Lee', 'al@example.test', 'al2@example.test', 1), ('BK', 2, 'LA', 'Bob King', 'bk@example.test', '', 0);
			CREATE TABLE Appointments (appid, AppType, AppCode, accountid, Location, Earliest_Date_Time, Latest_Date_Time, Date, Google_Repeat, id, Initials);
			INSERT INTO Appointments VALUES (1, 'L120', 'A', 10, 'CONF', '0930', '1030', '2024-04-01', 0, 5, 'AL'), (2, 'L130', 'A', 20, 'ROOM9', '1400', '1500', '2024-04-02', 0, 6, 'BK'),
				(3, 'L120', 'T', 10, '', '', '', '2024-04-03', 0, 7, 'AL'), (4, 'L130', 'T', 10, '', '', '', '2024-04-04', 0, 8, 'BK');
			CREATE TABLE Clients (accountid, ClientCode);
			INSERT INTO Clients VALUES (10, 'C1');
			CREATE TABLE Matters (accountid, MatterSeq, fileno);
			INSERT INTO Matters VALUES (10, '001', 'C1-001');
			""";
		Command.ExecuteNonQuery();
	}

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Source);
	}

	private static Legacy.UnbilledTimeActivity Unbilled_T1 { get; } = new()
	{
		Id = "T1", ActivityCodeId = "", TaskCodeId = "", ClientCode = "C1", MatterCode = "001", TaskCode = "", Date = new(2024, 3, 1),
		Description = "Drafting", InvoiceCode = "", Billable = true, Billed = false, Actual_AttorneyId = "AL",
		Actual_Hours = TimeSpan.FromHours(1.5), Actual_Total = 300, Billed_AttorneyId = "AL", Billed_Hours = TimeSpan.Zero, Billed_Total = 0,
	};

	private static Legacy.UnbilledTimeActivityProspective Prospective_T2 { get; } = new()
	{
		Id = "T2", ActivityCodeId = "", TaskCodeId = "", ClientCode = "C1", MatterCode = "001", TaskCode = "", Date = new(2024, 3, 2),
		Description = "Planned call", InvoiceCode = "", Billable = true, Billed = false, Actual_AttorneyId = "AL",
		Actual_Hours = TimeSpan.FromHours(1.5), Actual_Total = 300, Billed_AttorneyId = "AL", Billed_Hours = TimeSpan.Zero, Billed_Total = 0,
	};

	/// <summary>
	/// The legacy database with the time entry rows in place of their hidden queries.
	/// </summary>
	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.UnbilledTimeActivity> Unbilled(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Unbilled_T1, Unbilled_T1 with { Id = "T3" } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.UnbilledTimeActivityProspective> Prospective(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Prospective_T2, Prospective_T2 with { Id = "T4" } }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.Location> Locations(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new Legacy.Location[] { new() { Id = "CONF", ReferenceCode = "CONF", Description = "Conference room", IsActive = true }, new() { Id = "HALL", ReferenceCode = "HALL", Description = "Hall", IsActive = true } }.ToAsyncEnumerable();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Unbilled }, { Prospective }, { Locations } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	[Fact]
	public async Task Extract_RatesOfficesCodesTemplatesUsersCalendarAndUnbilledTime()
	{
		var Target = new LegacyDatabaseConnection { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite };
		var Options = EngineRun.EveryInclude(new Module.MigrationEngineOptions { Target_Database = Target });

		// The readers named above as unserved fail on the test's database.
		await EngineRun.RunAsync(Options, Store, new RunLog(), x => x is SqliteException, new Database { Connection = Target });

		using var Context = Store.Connect();
		// The rate rows of one code make one rate class; other codes are not rates.
		Assert.Equal(["PRM", "STD"], (await Context.DbSet<RateClassPacket>().ToListAsync()).Select(x => x.Final.ReferenceCode).Order());
		// Offices without a key are left out; an inactive one stays inactive.
		Assert.Equal([("LA", PacketStatus.Inactive), ("NY", PacketStatus.Active)],
			(await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Status)).OrderBy(x => x.ReferenceCode));
		// Matter types are practice areas only where an SD_AZ code (itself one) names them.
		Assert.Equal([("FAM", "Family"), ("LIT", "Litigation"), ("SD_AZ1", "Arizona")], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Subject)).Order());
		// Activity codes (type C but -Y) are tags and time templates; a task code read twice is one tag.
		Assert.Equal([("100", "Research"), ("200", "Drafting"), ("L110", "Fact finding"), ("L120", "Analysis"), ("L130", "Hearing")],
			(await Context.DbSet<ActivityTagPacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Subject)).Order());
		Assert.Equal(["100", "200"], (await Context.DbSet<TimeActivityTemplatePacket>().ToListAsync()).Select(x => x.Final.ReferenceCode).Order());
		Assert.Equal([("1", "Partner"), ("2", "Associate")], (await Context.DbSet<UserCategoryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject)).Order());
		// Only the NEW company's expense templates are read; a missing price is a rate of 0.
		Assert.Equal([("E1", "E1-NEW", "Page", 0.25m), ("E2", "E2-NEW", "Hour", 0m)],
			(await Context.DbSet<ExpenseActivityTemplatePacket>().ToListAsync()).Select(x => (x.Id, x.Final.Subject, x.Final.Unit.Kind, x.Final.Unit.Rate)).OrderBy(x => x.Id));

		// Attorneys are users under their initials, archived where not active, in their type's
		// category and their office.
		Assert.Equal([("AL", "Ann Lee", "Partner", PacketStatus.Normal), ("BK", "Bob King", "Associate", PacketStatus.Archived)],
			(await Context.DbSet<UserPacket>().ToListAsync()).Select(x => (x.Id, x.Final.FullName, x.Final.Title, x.Final.Status)).OrderBy(x => x.Id));
		Assert.Equal([("AL", "1"), ("BK", "2")], (await Context.DbSet<UserCategoryParticipatingEntityPacket>().ToListAsync()).Select(x => (x.Final.Participant.Id, x.Final.UserCategory.Id)).Order());
		Assert.Equal(2, await Context.DbSet<OfficeParticipatingEntityPacket>().CountAsync());

		// Appointments with times are calendar entries, those at midnight tasks; a location code
		// the locations do not hold is kept as it is, and an account without a matter links none.
		Assert.Equal([("1", "Analysis", "Conference room", "AL"), ("2", "Hearing", "ROOM9", "BK")],
			(await Context.DbSet<CalendarEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description.Text, x.Final.Location, x.Final.Created.By.Id)).OrderBy(x => x.Item1));
		Assert.Equal([("1", "C1-001")], (await Context.DbSet<CalendarEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.RelatedTo.Id)));
		Assert.Equal([("3", "Analysis"), ("4", "Hearing")], (await Context.DbSet<TaskEntryPacket>().ToListAsync()).Select(x => (x.Id, x.Final.Description.Text)).OrderBy(x => x.Item1));
		Assert.Equal([("3", "C1-001"), ("4", "C1-001")], (await Context.DbSet<TaskEntryRelatedEntityPacket>().ToListAsync()).Select(x => (x.Id, x.Final.RelatedTo.Id)).OrderBy(x => x.Item1));

		// The unbilled entries stand under their matter on no invoice; the prospective ones are
		// marked prospective.
		var Entries = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("T1", PacketStatus.Active), ("T2", PacketStatus.Prospective), ("T3", PacketStatus.Active), ("T4", PacketStatus.Prospective)], Entries.Select(x => (x.Id, x.Final.Status)));
		Assert.All(Entries, x => Assert.Equal(("C1-001", "", TimeSpan.FromHours(1.5)), (x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Duration)));
	}
}
