namespace UniversalMigrator.Properties;

/// <summary>
/// The texts that the output shows for the folder injector's agents.
/// </summary>
internal static class Resources
{
	public static string Injector_Installer_Prepared => "Prepared";
	public static string Injector_Installer_Installed => "Installed";
	public static string Injector_Installer_Uninstalled => "Uninstalled";
}
