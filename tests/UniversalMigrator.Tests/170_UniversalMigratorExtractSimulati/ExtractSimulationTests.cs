using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Extract.Simulation;

namespace UniversalMigrator.Tests.Extract.Simulation;

/// <summary>
/// The Simulation extractor plays one firm from its seed and extracts what it made. The lists its
/// people are named from sit in hidden text tables that are not in this repository (396
/// `StringCache`, 117 `d`), so every name comes out empty and a real run stops where the firm gives
/// its first staff member a work address made of an initial: no kind is served.
/// </summary>
public sealed class ExtractSimulationTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Extract_PlaysTheFirm_UpToItsFirstStaffName()
	{
		var Log = new RunLog();

		// The game's empty name lists throw IndexOutOfRangeException in each agent that asks for the game.
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Target_TimeZone = new() { Enabled = true, Value = "America/New_York" },
			Include_Seed = new() { Value = 1 },
		}), Store, Log, x => x is IndexOutOfRangeException);

		// Every agent resolved the game of the seed; the game stopped at the empty first name, and
		// no agent went further.
		var Errors = Log.Entries.Where(x => x.Error is IndexOutOfRangeException).Select(x => x.Error!).ToList();
		Assert.NotEmpty(Errors);
		Assert.All(Errors, x => Assert.Contains(nameof(FirstInitialLastNameWorkEmailAddressGenerator), x.StackTrace));
		Assert.All(Errors, x => Assert.Contains(nameof(Game), x.StackTrace));
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<OfficePacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<UserPacket>().ToListAsync());
		Assert.Empty(await Context.DbSet<MatterPacket>().ToListAsync());
	}
}
