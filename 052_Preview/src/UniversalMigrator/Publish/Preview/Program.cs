/*
 * Starts the shared entry point program configured for the preview edition, with its package,
 * product definition, license key setup and the UI and console plugin registrations. The integer
 * it produces becomes the process exit code.
 */
using System.Security.Licensing;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.Preview;

internal static class Program
{
    [STAThread]
    public static async Task<int> Main(
        string[] args
    ) =>
        await new global::UniversalMigrator.EntryPoint.Program
        {
            // The spread copies the command-line arguments into whatever collection type Args
            // declares.
            Args = [..args],
            KeyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>(),
            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,
            UiConfig = global::UniversalMigrator.EntryPoint.Common.Shared.UiConfig(
            [
                global::UniversalMigrator.Wpf.Branding.Common.Plugin.Register,
                global::UniversalMigrator.EntryPoint.Wpf.All.Plugin.Register
            ]),
            ConsoleConfig = global::UniversalMigrator.EntryPoint.Common.Shared.WpfConsoleConfig(
            [
                global::UniversalMigrator.EntryPoint.Console.All.Plugin.Register
            ])
        }
            .InvokeAsync()
            .DefaultAwait();
}
