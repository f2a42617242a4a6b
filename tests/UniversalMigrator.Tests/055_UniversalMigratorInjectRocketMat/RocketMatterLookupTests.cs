using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Inject.RocketMatter.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;

namespace UniversalMigrator.Tests.Inject.RocketMatter;

/// <summary>
/// The injector matches the store's records to rows already in the firm's database (the module has
/// lookups but no injecting agents yet): a user packet whose result names an existing user, a
/// practice area packet whose result names an existing workflow practice area.
/// </summary>
public sealed class RocketMatterLookupTests : IDisposable
{
	private readonly TestStore Store = new();
	private readonly string Target = Path.Combine(Path.GetTempPath(), $"rocketmatter-{Guid.NewGuid():N}.sqlite");

	public void Dispose()
	{
		Store.Dispose();
		SqliteConnection.ClearAllPools();
		File.Delete(Target);
	}

	private RmContext ConnectTarget() => new(new DbContextOptionsBuilder<RmContext>().UseSqlite($"Data Source={Target}").Options);

	private static Frame<UserPacket> User(string Id, string ResultId)
	{
		var Frame = new Frame<UserPacket> { Original = new() { Id = Id, FirstName = Id } }.Create();
		Frame.Result.Id = ResultId;
		return Frame;
	}

	[Fact]
	public async Task UserLookup_PairsEachPacketWithTheUserItsResultNames()
	{
		var Area = Guid.NewGuid();
		using (var Context = ConnectTarget())
		{
			await Context.Database.EnsureCreatedAsync();
			Context.Users.AddRange(new UserStorage { Id = 5 }, new UserStorage { Id = 7 });
			Context.WorkflowPracticeAreas.Add(new WorkflowPracticeAreaStorage { Id = Area });
			await Context.SaveChangesAsync();
		}
		using (var Context = Store.Connect())
		{
			await Context.EnsureCreatedAsync();
			// u2 names a user the firm does not have, u3 was never injected.
			Context.AddRange(User("u1", "5"), User("u2", "9"), User("u3", ""));
			var PracticeArea = new Frame<PracticeAreaPacket> { Original = new() { Id = "p1", Subject = "Estates" } }.Create();
			PracticeArea.Result.Id = $"{Area}";
			Context.Add(PracticeArea);
			await Context.SaveChangesAsync();
		}

		var Lookup = new UserRmLookup(Store.Connect, ConnectTarget);

		Assert.Equal([KeyValuePair.Create("u1", 5)], Lookup.SourceIdToId);
		Assert.Equal([5, 7], Lookup.IdToObject.Keys.Order());
		Assert.Equal([KeyValuePair.Create("p1", Area)], new WorkflowRmLookup(Store.Connect, ConnectTarget).SourceIdToId);
	}
}
