using Microsoft.Win32;

namespace System.Windows.Registry.Uninstaller;

/// <summary>
/// The programs that Windows lists under its uninstall key, read from one hive and view
/// (or, for <see cref="Default"/>, from all of them in turn).
/// </summary>
public sealed class UninstallerRegistry
{
	private const string UninstallKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

	public static UninstallerRegistry System64 { get; } = new([(RegistryHive.LocalMachine, RegistryView.Registry64)]);
	public static UninstallerRegistry User64 { get; } = new([(RegistryHive.CurrentUser, RegistryView.Registry64)]);
	public static UninstallerRegistry System32 { get; } = new([(RegistryHive.LocalMachine, RegistryView.Registry32)]);
	public static UninstallerRegistry User32 { get; } = new([(RegistryHive.CurrentUser, RegistryView.Registry32)]);

	/// <summary>
	/// Every uninstall list: 64-bit before 32-bit, system before user.
	/// </summary>
	public static ImmutableArray<UninstallerRegistry> All { get; } = [System64, User64, System32, User32];

	/// <summary>
	/// Searches every uninstall list in the order of <see cref="All"/>; the first that has the entry answers.
	/// </summary>
	public static UninstallerRegistry Default { get; } = new([.. All.SelectMany(x => x.Locations)]);

	private ImmutableArray<(RegistryHive Hive, RegistryView View)> Locations { get; }

	private UninstallerRegistry(ImmutableArray<(RegistryHive Hive, RegistryView View)> Locations)
	{
		this.Locations = Locations;
	}

	/// <summary>
	/// The uninstall entry stored under the key <paramref name="Name"/>, or null where no list has it.
	/// </summary>
	public UninstallerEntry? Get(string Name)
	{
		foreach (var (Hive, View) in Locations)
		{
			using var BaseKey = RegistryKey.OpenBaseKey(Hive, View);
			using var Key = BaseKey.OpenSubKey(UninstallKeyPath + @"\" + Name);
			if (Key != null)
				return new UninstallerEntry(Key.GetValue("DisplayIcon") as string, Key.GetValue("InstallLocation") as string);
		}
		return null;
	}
}
