using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using Module = UniversalMigrator.Utilities.NordVpn;

namespace UniversalMigrator.Tests.Utilities.NordVpn;

/// <summary>
/// The address rotation switches servers through the service's own Windows desktop client, found
/// through the Windows registry; neither is here. The server-list and public-IP paths (143
/// <c>Properties.Resources</c>) are not in this repository, and the agent makes its own client, so
/// no server list or address can be handed in: no kind is served.
/// </summary>
public sealed class UtilitiesNordVpnTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Through the engine's phases, every switch on: without the client the rotation reports it (here
	/// the registry itself is not supported) and stops before it reads the server list or connects
	/// anywhere.
	/// </summary>
	[Fact]
	public async Task Run_EveryInclude_WithoutTheClient_ReportsItAndStops()
	{
		var Log = new RunLog();
		await EngineRun.RunAsync(EngineRun.EveryInclude(new Module.MigrationEngineOptions
		{
			Rotate_Ip_Addresses = new() { Enabled = true, Rotate_Base = TimeSpan.FromHours(2), Ratate_Offset = TimeSpan.FromMinutes(30) },
			Select_Server_Names = new() { Enabled = true },
		}), Store, Log, x => x is PlatformNotSupportedException);

		var Error = Assert.Single(Log.Entries, x => x.Level >= global::Framework.LogLevel.Error);
		Assert.True(Error.Error is PlatformNotSupportedException || Error.Template.EndsWith("Nord VPN was not detected."), $"{Error.Template} {Error.Error}");
		Assert.DoesNotContain(Log.Entries, x => x.Template.Contains("Downloading connection parameters"));
	}
}
