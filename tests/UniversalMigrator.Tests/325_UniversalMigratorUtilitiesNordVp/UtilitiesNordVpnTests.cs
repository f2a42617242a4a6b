using UniversalMigrator.Engine;
using UniversalMigrator.Tests.Agents;
using UniversalMigrator.Tests.Folder;
using UniversalMigrator.Utilities.NordVpn.Agents;
using Module = UniversalMigrator.Utilities.NordVpn;

namespace UniversalMigrator.Tests.Utilities.NordVpn;

/// <summary>
/// The address rotation switches servers through the service's own desktop client, which is not
/// installed here (nor is the Windows registry that tells where it is).
/// </summary>
public sealed class UtilitiesNordVpnTests : IDisposable
{
	private readonly TestStore Store = new();

	public void Dispose() => Store.Dispose();

	/// <summary>
	/// Without the client the rotation reports it and stops before it reads the server list or
	/// connects anywhere.
	/// </summary>
	[Fact]
	public async Task RotateIpAddresses_WithoutTheClient_ReportsItAndStops()
	{
		Module.MigrationEngineOptions Options = new()
		{
			Project_Database = Store.Connection,
			Rotate_Ip_Addresses = new(),
			Select_Server_Names = new() { Enabled = true },
		};

		var Log = new RunLog();
		var Results = await EngineRun.RunAsync(Options, new Module.Localizer(), Store, Log,
			IMigrationEnginePhases.Create(IMigrationEngineActions.InvokeAgent<IpAddressRotationAgent>()));

		var Error = Assert.Single(Log.Entries, x => x.Level >= global::Framework.LogLevel.Error);
		Assert.True(Error.Error is PlatformNotSupportedException || Error.Template == "Nord VPN was not detected.", $"{Error.Template} {Error.Error}");
	}
}
