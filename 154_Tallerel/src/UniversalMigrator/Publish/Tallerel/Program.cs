/*
 * Starts the Tallerel edition by filling the shared entry-point program with this run's arguments,
 * a license key configuration, the Tallerel package and product definitions, and the WPF and
 * console plugin registrations, then awaiting it and returning its result as the exit code.
 */
using System;
using System.Collections.Immutable;
using System.Security.Licensing;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Licensing;
using TheConsoleAll = UniversalMigrator.EntryPoint.Console.All;
using TheWpfAll = UniversalMigrator.EntryPoint.Wpf.All;
using TheWpfBranding = UniversalMigrator.Wpf.Branding.Common;

namespace UniversalMigrator.Publish.Tallerel
{
    /// <summary>
    /// Entry point program.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Program entry point.
        /// </summary>
        /// <param name="args">Input arguments.</param>
        /// <returns>Program result.</returns>
        [STAThread]
        public static async Task<int> Main(string[] args)
        {
            // Each run builds a new key configuration over CompiledLicenseCode keys and hands it
            // to the shared program as KeyConfig.
            var keyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>();

            // The spread copies the arguments into the Args collection, and the UI list registers
            // the branding plugin before the full WPF set.
            return await (new UniversalMigrator.EntryPoint.Program
            {
                Args = [.. args],
                KeyConfig = keyConfig,
                Package = CustomPackageConfigs.Default,
                Product = ProductDefinitions.Default,
                UiConfig = UniversalMigrator.EntryPoint.Common.Shared.UiConfig(
                    [
                        TheWpfBranding.Plugin.Register,
                        TheWpfAll.Plugin.Register
                    ]),
                ConsoleConfig = UniversalMigrator.EntryPoint.Common.Shared.WpfConsoleConfig(
                    [
                        TheConsoleAll.Plugin.Register
                    ])
            }).InvokeAsync().DefaultAwait();
        }
    }
}
