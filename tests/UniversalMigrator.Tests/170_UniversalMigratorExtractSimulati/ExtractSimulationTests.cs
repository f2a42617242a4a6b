using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Simulation;

namespace UniversalMigrator.Tests.Extract.Simulation;

/// <summary>
/// The Simulation extractor plays one firm from its seed and extracts what it made. The lists its
/// people are named from sit in hidden text tables that are not in this repository, so every name
/// comes out empty and a real run stops where the firm gives its first staff member a work address
/// made of an initial.
/// </summary>
public sealed class ExtractSimulationTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private Module.MigrationEngineOptions Options => new()
	{
		Project_Database = Store.Connection,
		Project_Create = new() { Include = true },
		Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
		Include_Seed = new() { Value = 1 },
		Include_Office = new() { Include = true },
		Include_User = new() { Include = true },
	};

	[Fact]
	public async Task Extract_PlaysTheFirm_UpToItsFirstStaffName()
	{
		var Log = new RunLog();

		await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.CreateLocked(IMigrationEngineActions.InvokeAgent<ProjectCreateAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<Module.Agents.UserAgent>()));

		// The agent resolved the game of the seed; the game stopped at the empty first name, and the
		// agent went no further.
		var Error = Assert.Single(Log.Entries, x => x.Error is IndexOutOfRangeException).Error!;
		Assert.Contains(nameof(FirstInitialLastNameWorkEmailAddressGenerator), Error.StackTrace);
		Assert.Contains(nameof(Game), Error.StackTrace);
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<UserPacket>().ToListAsync());
	}
}
