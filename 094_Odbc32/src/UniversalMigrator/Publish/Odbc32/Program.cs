/*
 * Entry point for this edition. It fills the shared entry-point program with this edition's
 * package, product, key configuration, and WPF UI and console plugin registrations. It then awaits
 * InvokeAsync and returns that integer as the process exit code.
 */
namespace UniversalMigrator.Publish.Odbc32;

using System.Security.Licensing;
using UniversalMigrator.EntryPoint;
using Framework;
using Licensing;

internal static class Program {
	[STAThread]
	public static async Task<int> Main(string[] args) => await new UniversalMigrator.EntryPoint.Program {
		Args = [.. args],
		KeyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>(),
		Package = CustomPackageConfigs.Default,
		Product = ProductDefinitions.Default,
		UiConfig = Common.Shared.UiConfig([
			UniversalMigrator.Wpf.Branding.Common.Plugin.Register,
			UniversalMigrator.EntryPoint.Wpf.All.Plugin.Register
		]),
		ConsoleConfig = Common.Shared.WpfConsoleConfig([
			UniversalMigrator.EntryPoint.Console.All.Plugin.Register
		])
	}.InvokeAsync().DefaultAwait();
}
