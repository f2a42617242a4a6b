/*
 * Starts the QuaveTro edition: it fills the shared entry point's Program with the arguments,
 * license key, package and product settings, and plugin-based UI and console configurations, then
 * returns InvokeAsync's exit code.
 */
using System.Collections.Immutable;
using Framework;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.EntryPoint.Console.All;
using UniversalMigrator.EntryPoint.Wpf.All;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf.Branding.Common;

namespace UniversalMigrator.Publish.QuaveTro;

internal static class Program
{
    /// <summary>
    /// The UI configuration gets the branding and WPF plugin registrations, while the console
    /// configuration gets only the console plugin registration; CA1416 is suppressed around
    /// KeyConfig because the key configuration type is marked unsupported on browser.
    /// </summary>
    [STAThread]
    public static async Task<int> Main(string[] args) =>
        await new EntryPoint.Program
        {
            Args = [.. args],

            #pragma warning disable CA1416 // This call site is reachable on all platforms. 'LicenseEngineKeyConfiguration<TLicenseEngineKey>' is unsupported on: 'browser'
            KeyConfig = new(),
            #pragma warning restore CA1416 // This call site is reachable on all platforms. 'LicenseEngineKeyConfiguration<TLicenseEngineKey>' is unsupported on: 'browser'

            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,

            UiConfig = global::UniversalMigrator.EntryPoint.Common.Shared.UiConfig([global::UniversalMigrator.Wpf.Branding.Common.Plugin.Register, global::UniversalMigrator.EntryPoint.Wpf.All.Plugin.Register]),
            ConsoleConfig = global::UniversalMigrator.EntryPoint.Common.Shared.WpfConsoleConfig([global::UniversalMigrator.EntryPoint.Console.All.Plugin.Register]),
        }.InvokeAsync();
}
