namespace UniversalMigrator.Extract.FenteniaAccounting.Legacy;

/// <summary>
/// One postal address of a client (main or billing), read from the client row's address columns.
/// </summary>
internal record Address
{
	public required string Line1 { get; init; }
	public required string Line2 { get; init; }
	public required string City { get; init; }
	public required string Region { get; init; }
	public required string PostalCode { get; init; }
	public required string Country { get; init; }
}
