namespace System.Windows.Registry.Odbc;

/// <summary>
/// One ODBC data source (DSN) listed in the registry.
/// </summary>
public sealed record OdbcRegistryEntry(string Name);
