/*
 * Starts the Seltalio edition by filling a shared entry-point program with this edition's package,
 * product definition, a new key config, and its WPF and console plugin registrations, then
 * awaiting it.
 */
using System;
using System.Threading.Tasks;

using Framework;

using UniversalMigrator.EntryPoint;

using WpfBranding = UniversalMigrator.Wpf.Branding.Common;
using WpfAll = UniversalMigrator.EntryPoint.Wpf.All;
using ConsoleAll = UniversalMigrator.EntryPoint.Console.All;

namespace UniversalMigrator.Publish.Seltalio;

internal static class Program
{
    /// <summary>
    /// Because Main returns Task&lt;int&gt;, the integer that InvokeAsync produces becomes the
    /// process exit code.
    /// </summary>
    [STAThread]
    public static async Task<int> Main(string[] args)
        => await new EntryPoint.Program
        {
            Args = [.. args],
            KeyConfig = new(),
            Package = CustomPackageConfigs.Default,
            Product = ProductDefinitions.Default,
            UiConfig = EntryPoint.Common.Shared.UiConfig([WpfBranding.Plugin.Register, WpfAll.Plugin.Register]),
            ConsoleConfig = EntryPoint.Common.Shared.WpfConsoleConfig([ConsoleAll.Plugin.Register]),
        }.InvokeAsync();
}
