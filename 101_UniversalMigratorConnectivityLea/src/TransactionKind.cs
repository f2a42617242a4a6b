namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// The kinds of transaction that a transaction search names, by their name; invoices are "inv".
/// </summary>
public enum TransactionKind
{
	inv,
}
