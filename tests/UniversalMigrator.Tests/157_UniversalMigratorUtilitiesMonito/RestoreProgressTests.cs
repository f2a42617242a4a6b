using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.Monitor.RestoreProgress.Agents;
using RestoreLocalizer = UniversalMigrator.Utilities.Monitor.RestoreProgress.Localizer;

namespace UniversalMigrator.Tests.Utilities.Monitor.RestoreProgress;

/// <summary>
/// The restore progress monitor: one pass over the store sorts the rows an injection touched into
/// running, long running, succeeded and failed. The job runs its one agent until it is cancelled, and
/// the shared engine run (EngineRun) takes no cancellation of the test's own, so this test runs that
/// agent alone on the test's store for one pass.
/// </summary>
public sealed class RestoreProgressTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	private static Frame<ContactPacket> Row(string Id, bool IsRunning, TimeSpan Duration, string Error, string Result) => new Frame<ContactPacket>
	{
		Original = new() { Id = Id },
		Task = new() { IsRunning = IsRunning, Duration = Duration, Updated = new() { At = DateTimeOffset.Now.AddSeconds(-1) } },
		Error = new() { ReferenceCode = Error },
		Result = new() { Id = Result },
	}.Create();

	[Fact]
	public async Task Metrics_SortRecentRows_IntoRunningLongSucceededAndFailed()
	{
		using (var Context = Store.Connect())
		{
			Context.AddRange(
				Row("done", false, TimeSpan.FromSeconds(1), "", "r1"),
				Row("failed", false, TimeSpan.FromSeconds(1), "E1", ""),
				Row("slow", true, TimeSpan.FromMinutes(2), "", ""),
				Row("quick", true, TimeSpan.FromSeconds(5), "", ""),
				// Finished with neither a result nor an error: in no outcome.
				Row("nothing", false, TimeSpan.FromSeconds(1), "", ""));
			await Context.SaveChangesAsync();
		}

		// The monitor runs until it is cancelled; its first pass is enough here.
		var Agent = new MetricAgent
		{
			Options = new Include_Any(),
			Localizer = new RestoreLocalizer(),
			Args = new NoAgentArgs(),
			RootLogger = new RunLog(),
			Limits = new AgentLimits(),
			MigrationStartedAt = new(),
			PhaseStartedAt = new(),
			AgentStartedAt = new(),
			ContextFactory = Store.Connect,
		};
		using var Cancel = new CancellationTokenSource(TimeSpan.FromMinutes(2));
		var Result = await Agent.InvokeAsync(Cancel.Token).OfType<MetricResult>().FirstAsync(Cancel.Token);
		await Cancel.CancelAsync();

		var Contacts = Result.Metrics[typeof(ContactPacket)];
		Assert.Equal(["done", "failed", "nothing", "quick", "slow"], Contacts.All.Keys.Order());
		Assert.Equal(["quick", "slow"], Contacts.InFlight.Keys.Order());
		Assert.Equal(["slow"], Contacts.Long.Keys);
		Assert.Equal(["done"], Contacts.Success.Keys);
		Assert.Equal(["failed"], Contacts.Error.Keys);
		Assert.Equal(["failed"], Contacts.Error_ByErrorReferenceCode["E1"].Select(x => x.Id));
	}
}
