using Autofac;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using Legacy = UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.PerfectLaw;

namespace UniversalMigrator.Tests.Extract.PerfectLaw;

/// <summary>
/// The PerfectLaw extractor over a SQLite database holding the rate, office and practice area
/// tables whose queries the records give. The time entries' queries sit in a hidden table that is
/// not in this repository, so their rows are handed to the legacy database in place of those
/// queries.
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
			INSERT INTO PR_Multiteam_Data VALUES ('STD', 'Standard', 'BL_RATE'), ('STD', 'Standard', 'BL_RATE'), ('X', 'Other', 'OTHER');
			CREATE TABLE PL_VOActionedAt (PV_KeyCombo, PV_Value, PV_UserField1, PV_IsInactive, PV_Identifier, PV_Array);
			INSERT INTO PL_VOActionedAt VALUES ('NY', 'New York', '', 0, '', 1), ('LA', 'Los Angeles', '', 1, '', 2), (NULL, 'None', '', 0, '', 3);
			CREATE TABLE PR_PBMiscCodes (PBCC_Character1, PBCC_Character2, PBCC_Character3, PBCC_Character4, PBCC_Inactive);
			INSERT INTO PR_PBMiscCodes VALUES ('LIT', 'Litigation', 'UC-SPEC-REQUIRED', NULL, 0);
			CREATE TABLE PL_VOMatterTypes (PV_KeyCombo, PV_Value);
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
	/// The legacy database with the time entry rows in place of their hidden queries, and no
	/// activity codes.
	/// </summary>
	private sealed class Database : Module.Legacy.LegacyDatabase
	{
		private static IAsyncEnumerable<Legacy.UnbilledTimeActivity> Unbilled(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Unbilled_T1 }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.UnbilledTimeActivityProspective> Prospective(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> new[] { Prospective_T2 }.ToAsyncEnumerable();

		private static IAsyncEnumerable<Legacy.ActivityTagActivityCode> Codes(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
			=> AsyncEnumerable.Empty<Legacy.ActivityTagActivityCode>();

		protected override LegacyDatabaseInvokers GetSources()
		{
			var Sources = new LegacyDatabaseInvokers { { Unbilled }, { Prospective }, { Codes } };
			Sources.AddRange(base.GetSources());
			return Sources;
		}
	}

	private Module.MigrationEngineOptions Options(bool Unbilled) => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_Database = new() { ConnectionString = $"Data Source={Source}", ConnectionType = DatabaseConnectionType.Sqlite },
		Include_RateClass = new() { Include = true },
		Include_Office = new() { Include = true },
		Include_PracticeArea = new() { Include = true },
		Include_TimeActivity_Unbilled = new() { Include = Unbilled },
	};

	private Task<List<object>> ExtractAsync(bool Unbilled) => EngineRun.RunAsync(Options(Unbilled), new Module.Localizer(), Store, new RunLog(),
		x => x.RegisterType<Database>().As<Module.Legacy.LegacyDatabase>().InstancePerLifetimeScope(),
		IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
		IMigrationEnginePhases.Create(
			IMigrationEngineActions.InvokeAgent<Module.Agents.RateClassAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.OfficeAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.PracticeAreaAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.UnbilledTimeActivityAgent>(),
			IMigrationEngineActions.InvokeAgent<Module.Agents.UnbilledTimeActivityProspectiveAgent>()));

	[Fact]
	public async Task Extract_RateClassesOfficesPracticeAreasAndUnbilledTime()
	{
		await ExtractAsync(Unbilled: true);

		using var Context = Store.Connect();
		// The rate rows of one code make one rate class; other codes are not rates.
		Assert.Equal(["STD"], (await Context.DbSet<RateClassPacket>().ToListAsync()).Select(x => x.Final.ReferenceCode));
		// Offices without a key are left out; an inactive one stays inactive.
		Assert.Equal([("LA", PacketStatus.Inactive), ("NY", PacketStatus.Active)],
			(await Context.DbSet<OfficePacket>().ToListAsync()).Select(x => (x.Final.ReferenceCode, x.Final.Status)).OrderBy(x => x.ReferenceCode));
		Assert.Equal(["LIT"], (await Context.DbSet<PracticeAreaPacket>().ToListAsync()).Select(x => x.Final.ReferenceCode));

		// Both unbilled entries stand under their matter on no invoice; the prospective one is
		// marked prospective.
		var Entries = (await Context.DbSet<TimeActivityPacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		Assert.Equal([("T1", PacketStatus.Active), ("T2", PacketStatus.Prospective)], Entries.Select(x => (x.Id, x.Final.Status)));
		Assert.All(Entries, x => Assert.Equal(("C1-001", "", TimeSpan.FromHours(1.5)), (x.Final.Parent.Id, x.Final.ArInvoice.Id, x.Final.Duration)));
	}

	/// <summary>
	/// Unbilled and prospective entries both follow the unbilled switch.
	/// </summary>
	[Fact]
	public async Task UnbilledTime_FollowsTheUnbilledSwitch()
	{
		await ExtractAsync(Unbilled: false);

		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<TimeActivityPacket>().ToListAsync());
	}
}
