using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;
using Module = UniversalMigrator.Utilities.Monitor.RestoreProgress;

namespace UniversalMigrator.Tests.Utilities.Monitor.RestoreProgress;

/// <summary>
/// The restore progress monitor: each pass over every table of the store sorts the rows an
/// injection touched into running, long running, succeeded and failed. The job runs until it is
/// cancelled, so the test stops it after a few passes. The rows are written once the monitor has
/// started, as a restore writes them beside it, stamped a few seconds back: a slow start then
/// cannot leave them out of its first window, and they are older than the window of the pass after.
/// </summary>
public sealed class RestoreProgressTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<T> Row<T>(string Id, bool IsRunning, TimeSpan Duration, string Error, string Result) where T : Packet, new() => new Frame<T>
	{
		Original = new() { Id = Id },
		Task = new() { IsRunning = IsRunning, Duration = Duration, Updated = new() { At = DateTimeOffset.Now.AddSeconds(-3) } },
		Error = new() { ReferenceCode = Error },
		Result = new() { Id = Result },
	}.Create();

	[Fact]
	public async Task Monitor_SortsRecentRows_IntoRunningLongSucceededAndFailed()
	{
		var Log = new ListLogger();
		var Run = EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions()), Store, Log, TimeSpan.FromSeconds(20), null);
		bool Started()
		{
			lock (Log.Entries)
				return Log.Entries.Any(x => x.Template.EndsWith("Agent Started!") && $"{x.Values[0]}" == "Restore Progress");
		}
		while (Started() == false && Run.IsCompleted == false)
			await Task.Delay(100);
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Row<ContactPacket>("done", false, TimeSpan.FromSeconds(1), "", "r1"),
				Row<ContactPacket>("failed", false, TimeSpan.FromSeconds(1), "E1", ""),
				Row<ContactPacket>("slow", true, TimeSpan.FromMinutes(2), "", ""),
				Row<ContactPacket>("quick", true, TimeSpan.FromSeconds(5), "", ""),
				// Finished with neither a result nor an error (the mistake): in no outcome.
				Row<ContactPacket>("nothing", false, TimeSpan.FromSeconds(1), "", ""));
			Context.AddRange(
				Row<MatterPacket>("m1", false, TimeSpan.FromSeconds(1), "", "r2"),
				Row<MatterPacket>("m2", false, TimeSpan.FromSeconds(1), "E2", ""));
			await Context.SaveChangesAsync();
		}

		var Results = (await Run).OfType<MetricResult>().ToList();
		// From the first pass that saw the rows on.
		Results = Results.SkipWhile(x => x.Metrics.TryGetValue(typeof(ContactPacket), out var Item) == false || Item.All.IsEmpty).ToList();

		// Every table of the store is watched (one whose query failed would be missing).
		Assert.True(Results.Count >= 2);
		Assert.Equal(MigrationDbContextSchema.Tables.Select(x => x.PacketType).OrderBy(x => x.FullName), Results[0].Metrics.Keys.OrderBy(x => x.FullName));
		var Contacts = Results[0].Metrics[typeof(ContactPacket)];
		Assert.Equal(["done", "failed", "nothing", "quick", "slow"], Contacts.All.Keys.Order());
		Assert.Equal(["quick", "slow"], Contacts.InFlight.Keys.Order());
		Assert.Equal(["slow"], Contacts.Long.Keys);
		Assert.Equal(["done"], Contacts.Success.Keys);
		Assert.Equal(["failed"], Contacts.Error_ByErrorReferenceCode["E1"].Select(x => x.Id));
		var Matters = Results[0].Metrics[typeof(MatterPacket)];
		Assert.Equal(["m1"], Matters.Success.Keys);
		Assert.Equal(["m2"], Matters.Error.Keys);

		// Later passes keep only the rows still running: the finished ones did not change.
		Assert.Equal(["quick", "slow"], Results[1].Metrics[typeof(ContactPacket)].All.Keys.Order());
		Assert.Empty(Results[1].Metrics[typeof(MatterPacket)].All);
	}
}
