namespace System.Windows.Registry.Uninstaller;

/// <summary>
/// The values of one program's uninstall entry that the launchers read.
/// </summary>
public sealed record UninstallerEntry(string? DisplayIcon, string? InstallLocation);
