using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;
using Module = UniversalMigrator.Utilities.Monitor.BackupProgress;

namespace UniversalMigrator.Tests.Utilities.Monitor.BackupProgress;

/// <summary>
/// The backup progress monitor: each pass counts the rows of every table of the store while an
/// extraction fills it. The job runs until it is cancelled, so the test stops it after a few passes.
/// </summary>
public sealed class BackupProgressTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<ContactPacket> Contact(string Id, string Name) => new Frame<ContactPacket> { Original = new() { Id = Id, Kind = ContactPacketKind.Person, LastName = Name } }.Create();

	private static Frame<MatterPacket> Matter(string Id) => new Frame<MatterPacket> { Original = new() { Id = Id, Subject = Id } }.Create();

	[Fact]
	public async Task Monitor_CountsEveryTable_EachPass_WhileAnExtractionAddsRows()
	{
		using (var Context = Store.Connect())
		{
			// The last contact was stored with neither an id nor a name (the mistake): it counts as any row.
			Context.AddRange(Contact("c1", "Lee"), Contact("c2", "Smith"), Contact("", ""), Matter("m1"), Matter("m2"));
			await Context.SaveChangesAsync();
		}
		var Log = new RunLog();
		// An extraction adds rows a while after the monitor has started.
		bool Started()
		{
			lock (Log.Entries)
				return Log.Entries.Any(x => x.Template.EndsWith("Agent Started!"));
		}
		var Adding = Task.Run(async () =>
		{
			while (Started() == false)
				await Task.Delay(100);
			await Task.Delay(2000);
			using var Context = Store.Connect();
			Context.AddRange(Contact("c3", "Young"), Matter("m3"), Matter("m4"));
			await Context.SaveChangesAsync();
			return DateTimeOffset.Now;
		});

		var Results = (await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions()), Store, Log, TimeSpan.FromSeconds(20), null)).OfType<MetricResult>().ToList();
		var Added = await Adding;

		// Every pass counts every table of the store (beside the rows made here, the one log row that
		// a new store holds); each counts in one transaction, so it sees the rows either before or
		// after the extraction added its batch, never half of it.
		Assert.True(Results.Count >= 2);
		var Tables = MigrationDbContextSchema.Tables.Select(x => x.PacketType).OrderBy(x => x.FullName).ToList();
		Assert.All(Results, x => Assert.Equal(Tables, x.Metrics.Keys.OrderBy(y => y.FullName)));
		var Counts = Results.Select(x => (x.Now, Rows: string.Join(", ", x.Metrics.Where(y => y.Value.Count != 0).Select(y => $"{y.Key.Name}={y.Value.Count}").Order()))).ToList();
		const string Before = "ContactPacket=3, LogPacket=1, MatterPacket=2", After = "ContactPacket=4, LogPacket=1, MatterPacket=4";
		Assert.Equal(Before, Counts[0].Rows);
		Assert.All(Counts, x => Assert.Contains(x.Rows, new[] { Before, After }));
		Assert.All(Counts.Where(x => x.Now > Added), x => Assert.Equal(After, x.Rows));
		Assert.Equal(After, Counts[^1].Rows);
		Assert.True(Results.Zip(Results.Skip(1)).All(x => x.First.Now < x.Second.Now));
	}
}
