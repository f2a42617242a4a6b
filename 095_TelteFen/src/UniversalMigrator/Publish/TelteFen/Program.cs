/*
 * Starts this edition by filling a shared EntryPoint.Program with the arguments, a license key
 * configuration, this edition's package and product definitions, and UI and console configurations
 * built from plugin registration callbacks, then returns the exit code from InvokeAsync.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Security.Licensing;

using Framework;

using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.TelteFen;

internal static class Program
{
    /// <summary>
    /// WPF needs its UI thread in a single-threaded apartment, which this attribute requests for
    /// the main thread.
    /// </summary>
    [STAThread]
    public static async Task<int> Main(string[] args)
    {
        LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>> keyConfig = new();

        return await new EntryPoint.Program
        {
            Args = ImmutableCollectionsMarshal.AsImmutableArray(args.ToArray()),
            KeyConfig = keyConfig,
            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,
            UiConfig = EntryPoint.Common.Shared.UiConfig([
                UniversalMigrator.Wpf.Branding.Common.Plugin.Register,
                UniversalMigrator.EntryPoint.Wpf.All.Plugin.Register
            ]),
            ConsoleConfig = EntryPoint.Common.Shared.WpfConsoleConfig(
            [
                UniversalMigrator.EntryPoint.Console.All.Plugin.Register
            ])
        }.InvokeAsync();
    }
}
