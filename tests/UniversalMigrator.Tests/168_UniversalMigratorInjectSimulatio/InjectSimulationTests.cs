using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using ContactAgent = UniversalMigrator.Inject.Simulation.Agents.ContactAgent;
using MatterAgent = UniversalMigrator.Inject.Simulation.Agents.MatterAgent;
using SimulationLocalizer = UniversalMigrator.Inject.Simulation.Localizer;
using SimulationOptions = UniversalMigrator.Inject.Simulation.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Inject.Simulation;

/// <summary>
/// The simulated injector: a store's contacts and matters checked as an injector would check them,
/// each accepted one keeping its own id as its result and nothing written anywhere else.
/// </summary>
public sealed class InjectSimulationTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Inject_AcceptsTheMatterOfAKnownClient_AndFailsTheOneWhoseClientIsMissing()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			Context.AddRange(
				new Frame<ContactPacket> { Original = new() { Id = "c1", Kind = ContactPacketKind.Person, FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease dispute", ClientContact = { Id = "c1" } } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m2", Subject = "Will", ClientContact = { Id = "c9" } } }.Create());
			await Context.SaveChangesAsync();
		}
		var Options = new SimulationOptions
		{
			Project_Database = Store.Connection,
			Include_Contact = new() { Include = true },
			Include_Matter = new() { Include = true },
		};

		await EngineRun.RunAsync(Options, new SimulationLocalizer(), Store, new RunLog(),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<ContactAgent>()),
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<MatterAgent>()));

		using var Check = Store.Connect();
		Assert.Equal("c1", (await Check.DbSet<ContactPacket>().SingleAsync()).Result.Id);
		var Matters = await Check.DbSet<MatterPacket>().OrderBy(x => x.Id).ToListAsync();
		Assert.Equal("m1", Matters[0].Result.Id);
		// The matter whose client has no result keeps no result and an error naming the reference.
		Assert.True(Matters[1].Result.Id.IsBlank());
		Assert.False(Matters[1].Error.Subject.IsBlank());
	}
}
