/*
 * Starts this edition by filling an entry-point program with its arguments, license key setup,
 * package, product, WPF interface plugins and console plugins. It then runs that program
 * asynchronously and returns its integer result as the process exit code.
 */
using System.Security.Licensing;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.NetDocuments;

internal static class Program
{
    [STAThread]
    public static async Task<int> Main(string[] args) =>
        await new EntryPoint.Program
        {
            Args = [.. args],

            KeyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>(),

            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,

            UiConfig = EntryPoint.Common.Shared.UiConfig
            (
                UniversalMigrator.Wpf.Branding.Common.Plugin.Register,
                UniversalMigrator.EntryPoint.Wpf.All.Plugin.Register
            ),

            ConsoleConfig = EntryPoint.Common.Shared.WpfConsoleConfig
            (
                UniversalMigrator.EntryPoint.Console.All.Plugin.Register
            )
        }
        .InvokeAsync()
        .DefaultAwait();
}
