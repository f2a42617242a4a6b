namespace UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// A postal address read from one set of a contact's street, city, state and zip columns.
/// </summary>
internal record PostalAddress
{
	public string? Street_1 { get; init; }
	public string? Street_2 { get; init; }
	public string? Street_3 { get; init; }
	public string? Street_4 { get; init; }
	public string? City { get; init; }
	public string? State { get; init; }
	public string? Zip { get; init; }
}
