using Framework;

namespace UniversalMigrator.EntryPoint;

/// <summary>
/// Settings every edition shares. A class rather than a namespace, so that an edition's
/// "using UniversalMigrator.EntryPoint;" brings Common.Shared into reach.
/// </summary>
public static class Common
{
	public static class Shared
	{
		/// <summary>
		/// The window, filled by the given plug-ins in their order (the branding before the modules).
		/// </summary>
		public static UiConfig UiConfig(params IEnumerable<Func<ExtensionPipelineBuilder, ExtensionPipelineBuilder>> Plugins) => new() { Plugins = [.. Plugins] };

		/// <summary>
		/// The console of the editions, which are windowed (WPF) programs: it takes the console the
		/// program was started from.
		/// </summary>
		public static ConsoleConfig WpfConsoleConfig(params IEnumerable<Func<ExtensionPipelineBuilder, ExtensionPipelineBuilder>> Plugins) => new() { Plugins = [.. Plugins], AttachConsole = true };
	}
}
