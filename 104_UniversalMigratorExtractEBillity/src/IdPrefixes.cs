namespace UniversalMigrator.Extract.EBillity.Agents;

/// <summary>
/// The prefixes that keep the ids of clients and of their contacts apart (both become contacts).
/// The text of this table is not in this repository: each member gives its own name.
/// </summary>
internal static class IdPrefixes
{
	public const string Client = nameof(Client);
	public const string Contact = nameof(Contact);
}
