/*
 * Starts the Dordelio edition by filling the shared entry-point program with this edition's
 * license key configuration, package, product and plugin lists, then running it. The int it
 * returns becomes the process exit code.
 */
using Framework;
using System.Collections.Immutable;
using System.Security.Licensing;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf.Branding.Common;
using CommonProgram = UniversalMigrator.EntryPoint.Program;

namespace UniversalMigrator.Publish.Dordelio;

internal static class Program
{
    [STAThread]
    public static async Task<int> Main(string[] args)
    {
        LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>> keyConfig = new();

        // The collection expression copies args into Args. The branding and WPF plugin
        // registrations go to UiConfig in that order, and the console registrations go to
        // WpfConsoleConfig.
        return await new CommonProgram()
        {
            Args = [.. args],
            KeyConfig = keyConfig,
            Package = PackageConfigs.Default,
            Product = ProductDefinitions.Default,
            UiConfig = EntryPoint.Common.Shared.UiConfig(
            [
                UniversalMigrator.Wpf.Branding.Common.Plugin.Register,
                EntryPoint.Wpf.All.Plugin.Register,
            ]),
            ConsoleConfig = EntryPoint.Common.Shared.WpfConsoleConfig(
            [
                EntryPoint.Console.All.Plugin.Register,
            ]),
        }
        .InvokeAsync();
    }
}
