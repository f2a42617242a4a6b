namespace UniversalMigrator.Utilities.NordVpn;

/// <summary>
/// The text that the client's tunnel network interface carries in its name or description. The text
/// of this table is not in this repository: the member gives its own name.
/// </summary>
public static partial class NordVpnExeExtensions
{
    public const string TUN = nameof(TUN);
}
