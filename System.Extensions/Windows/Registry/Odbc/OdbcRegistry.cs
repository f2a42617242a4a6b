using Microsoft.Win32;

namespace System.Windows.Registry.Odbc;

/// <summary>
/// The ODBC data sources (DSNs) listed in one hive: the machine's system DSNs or the user's own.
/// The registry view is the process's, as ODBC shows a process only the sources of its own bitness.
/// </summary>
public sealed class OdbcRegistry
{
	private const string DataSourcesKeyPath = @"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources";

	public static OdbcRegistry System { get; } = new(RegistryHive.LocalMachine);
	public static OdbcRegistry User { get; } = new(RegistryHive.CurrentUser);

	private RegistryHive Hive { get; }

	private OdbcRegistry(RegistryHive Hive)
	{
		this.Hive = Hive;
	}

	/// <summary>
	/// The data sources of this hive, in registry order; none where the hive has no ODBC list.
	/// </summary>
	public IEnumerable<OdbcRegistryEntry> List()
	{
		using var BaseKey = RegistryKey.OpenBaseKey(Hive, RegistryView.Default);
		using var Key = BaseKey.OpenSubKey(DataSourcesKeyPath);
		if (Key is null)
			return [];

		return [.. Key.GetValueNames().Select(x => new OdbcRegistryEntry(x))];
	}
}
