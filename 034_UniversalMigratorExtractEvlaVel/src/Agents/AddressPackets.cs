namespace UniversalMigrator.Storage;

/// <summary>
/// The names that the client contact agent joins to a contact's id to give each of its addresses
/// an id of its own.
/// </summary>
internal static class AddressPackets
{
	public const string Street1 = nameof(Street1);
	public const string Street2 = nameof(Street2);
	public const string Email = nameof(Email);
	public const string Land = nameof(Land);
	public const string Cell = nameof(Cell);
	public const string Fax = nameof(Fax);
}
