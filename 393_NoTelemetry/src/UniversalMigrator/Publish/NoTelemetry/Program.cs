/*
 * Builds the shared EntryPoint.Program with this edition's package, product, license key
 * configuration and plugin registrations, and returns its InvokeAsync result as the exit code.
 */
using System.Security.Licensing;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.NoTelemetry;

/// <summary>
/// The entry point into the application.
/// </summary>
internal static class Program
{
	/// <summary>
	/// WPF requires the thread that creates its UI to be a single-threaded apartment.
	/// </summary>
	[STAThread]
	public static async Task<int> Main(string[] args)
	{
		return await new EntryPoint.Program()
		{
			Args = [.. args],
			KeyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>(),
			Package = CustomPackageConfigs.Default,
			Product = ProductDefinitions.Default,
			UiConfig = EntryPoint.Common.Shared.UiConfig([Wpf.Branding.Common.Plugin.Register, EntryPoint.Wpf.All.Plugin.Register]),
			ConsoleConfig = EntryPoint.Common.Shared.WpfConsoleConfig([EntryPoint.Console.All.Plugin.Register]),
		}.InvokeAsync().DefaultAwait();
	}
}
