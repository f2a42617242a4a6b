using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Inject.Valravik;

namespace UniversalMigrator.Tests.Inject.Valravik;

/// <summary>
/// The Valravik loader as the program runs it: its engine lists no phases of its own (the module
/// holds its options and names but no agents; the first commit's engine inserts an empty list), so
/// with every include on a run only opens the project and leaves the store's records as they are.
/// </summary>
public sealed class InjectValravikTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	[Fact]
	public async Task Inject_WritesNothing_ForTheEngineListsNoAgents()
	{
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			// The second contact has no name.
			Context.AddRange(
				new Frame<UserPacket> { Original = new() { Id = "u1", FirstName = "Ann", LastName = "Lee" } }.Create(),
				new Frame<UserPacket> { Original = new() { Id = "u2", FirstName = "Bob", LastName = "Ray" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c1", FirstName = "Cy", LastName = "Dow" } }.Create(),
				new Frame<ContactPacket> { Original = new() { Id = "c2" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m1", Subject = "Lease" } }.Create(),
				new Frame<MatterPacket> { Original = new() { Id = "m2", Subject = "Estate" } }.Create());
			await Context.SaveChangesAsync();
		}

		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions()), Store, new RunLog());

		using var Context2 = Store.Connect();
		Assert.Equal([("u1", ""), ("u2", "")], (await Context2.DbSet<UserPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id ?? "")));
		Assert.Equal([("c1", ""), ("c2", "")], (await Context2.DbSet<ContactPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id ?? "")));
		Assert.Equal([("m1", ""), ("m2", "")], (await Context2.DbSet<MatterPacket>().ToListAsync()).OrderBy(x => x.Id).Select(x => (x.Id, x.Result.Id ?? "")));
	}
}
