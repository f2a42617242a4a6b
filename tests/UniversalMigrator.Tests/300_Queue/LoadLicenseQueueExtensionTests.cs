using System.Events.Async;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Queue;

namespace UniversalMigrator.Tests.Licensing.Queue;

public class LoadLicenseQueueExtensionTests
{
	sealed class Probe : LoadLicenseQueueExtension
	{
		public Task ProcessAsync() => ProcessItemAsync(null, CancellationToken.None);
	}

	/// <summary>
	/// The licence server's host is hidden text that is not in this repository, so the lookup fails
	/// before any request goes out; the failure is swallowed and the finished event reports no licence.
	/// </summary>
	[Fact]
	public async Task WithNoLicence_FinishedReportsNone_AndNothingIsLoaded()
	{
		var Engine = new UniversalMigrator.Licensing.LicenseEngine();
		var Queue = new Probe { LicenseEngine = Engine, Controller = null! };
		ImmutableList<CompiledLicenseCode>? Loaded = null;
		Queue.LoadLicensesFinished.Handler += (_, Args) =>
		{
			Loaded = Args.Data;
			return Task.CompletedTask;
		};

		await Queue.ProcessAsync();

		Assert.NotNull(Loaded);
		Assert.Empty(Loaded);
		Assert.Empty(Engine.LicenseCodes);
	}
}
