using System;
using System.Collections.Immutable;
using System.Security.Licensing;
using System.Threading.Tasks;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.FenviRex;

internal static class CustomPackageConfigs
{
    /// <summary>
    /// Own package id, so this edition receives its own updates.
    /// </summary>
    public static UpdateFramework.Data.PackageJson Default { get; } =
        UniversalMigrator.EntryPoint.PackageConfigs.FromId("UniversalMigrator.FenviRex");
}

internal static class ProductDefinitions
{
    /// <summary>
    /// Copies the shared definition and changes only LongName, so every other product field stays
    /// in step with the base edition; a base name "X" becomes "X FenviRex Edition".
    /// </summary>
    public static Framework.Products.ProductDefinition Default { get; } =
        UniversalMigrator.EntryPoint.ProductDefinitions.Default with { LongName = UniversalMigrator.EntryPoint.ProductDefinitions.Default.LongName + " FenviRex Edition" };
}

internal static class Program
{
    /// <summary>
    /// WPF needs an STA thread.
    /// </summary>
    [STAThread]
    public static async Task<int> Main(string[] args) =>
        await new UniversalMigrator.EntryPoint.Program
        {
            Args = args.ToImmutableArray(),
            KeyConfig = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>(),
            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,
            UiConfig = EntryPoint.Common.Shared.UiConfig(
                Wpf.Branding.Common.Plugin.Register,
                EntryPoint.Wpf.All.Plugin.Register),
            ConsoleConfig = EntryPoint.Common.Shared.WpfConsoleConfig(
                EntryPoint.Console.All.Plugin.Register)
        }.InvokeAsync();
}
