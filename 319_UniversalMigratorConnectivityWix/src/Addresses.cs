/*
 * Immutable records for a postal address nested three levels deep: the outer record holds a second
 * address line beside an address record, which in turn holds country, subdivision, city, postal
 * code and a street record. Every property is nullable and init-only.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Wix;

public record PostalAddressJson : AddressJson
{
	public PostalAddressJsonAddress? Address { get; init; }

	public string? AddressLine2 { get; init; }
}

public record PostalAddressJsonAddress : DisplayRecord
{
	public string? Country { get; init; }
	public string? Subdivision { get; init; } /*State*/
	public string? City { get; init; }
	public string? PostalCode { get; init; }
	public PostalAddressJsonAddressStreetAddress? StreetAddress { get; init; }
}

public record PostalAddressJsonAddressStreetAddress : DisplayRecord
{
	public string? Number { get; init; }
	public string? Name { get; init; } /*Street name*/
}
