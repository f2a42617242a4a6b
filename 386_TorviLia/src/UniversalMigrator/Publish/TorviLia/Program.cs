/*
 * Starts the shared migrator entry point for this edition. It fills one entry-point Program with
 * the command-line arguments, a new license key configuration, WPF UI and console plugin
 * registrations, and this edition's package and product definitions. It then awaits InvokeAsync
 * and returns its exit code.
 */
using System.Collections.Immutable;
using System.Security.Licensing;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.EntryPoint.Console.All;
using UpdateFramework.Data;
using UniversalMigrator.Licensing;
using Framework.Products;
using Framework;


namespace UniversalMigrator.Publish.TorviLia;

internal static class Program
{
    [STAThread]
    public static async Task<int> Main(string[] args)
    {
        LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>> keyConfig = new();

        // Product resolves to this namespace's ProductDefinitions, not the EntryPoint one, because
        // names in the enclosing namespace take precedence over using directives.
        return await new UniversalMigrator.EntryPoint.Program
        {
            Args = [.. args],

            KeyConfig = keyConfig,

            UiConfig = UniversalMigrator.EntryPoint.Common.Shared.UiConfig([
                UniversalMigrator.Wpf.Branding.Common.Plugin.Register,
                UniversalMigrator.EntryPoint.Wpf.All.Plugin.Register]),

            ConsoleConfig = UniversalMigrator.EntryPoint.Common.Shared.WpfConsoleConfig([
                UniversalMigrator.EntryPoint.Console.All.Plugin.Register]),

            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default
        }.InvokeAsync();
    }

}
