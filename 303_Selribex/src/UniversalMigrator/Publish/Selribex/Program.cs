/*
 * Starts the Selribex edition by filling the shared entry-point program with this edition's
 * arguments, license key setup, package, product definition and interface setups. It then awaits
 * that program's run and returns its integer result as the exit code.
 */
using System.Collections.Immutable;
using System.Security.Licensing;
using UniversalMigrator.Licensing;
using Framework;
using static UniversalMigrator.EntryPoint.Common.Shared;
using System.Threading.Tasks;

namespace UniversalMigrator.Publish.Selribex;

internal static class Program
{
    /// <summary>
    /// The UI setup gets the branding and WPF plugin registrations, and the console setup gets the
    /// console plugin registrations.
    /// </summary>
    [System.STAThread]
    public static async Task<int> Main(string[] args) =>
        await new UniversalMigrator.EntryPoint.Program
        {
            Args = args.ToImmutableArray(),
            KeyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>(),
            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,
            UiConfig = UiConfig(
                Wpf.Branding.Common.Plugin.Register,
                EntryPoint.Wpf.All.Plugin.Register),
            ConsoleConfig = WpfConsoleConfig(
                EntryPoint.Console.All.Plugin.Register),
        }.InvokeAsync();
}
