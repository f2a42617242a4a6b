/*
 * Default timeout values for the connection string designer, plus the kinds of connection string
 * it distinguishes.
 */
namespace Framework.Windows.Wpf.Controls;

internal static class ConnectionStringDesignerDefaults
{
    public const int ConnectTimeout = 30;
    public const int CommandTimeout = 120;
}

public enum ConnectionStringTypes
{
    /// <summary>
    /// Unknown is the first member, so it is the enum's default value.
    /// </summary>
    Unknown,
    SqlServer,
    Sqlite
}
