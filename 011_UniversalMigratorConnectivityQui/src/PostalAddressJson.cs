/*
 * Maps a QuickBooks postal address object for System.Text.Json. Each JSON key comes from a
 * PostalAddressSchema constant, except Id, whose key is the literal "Id". Every property is
 * nullable, so a key absent from the payload leaves its property null instead of failing
 * deserialization.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// A postal address object, with the keys of <see cref="PostalAddressSchema"/>.
/// </summary>
public record PostalAddressJson : JsonRecord
{
	/// <summary>
	/// The key is written here as a literal rather than taken from PostalAddressSchema, so a change
	/// to the schema constants does not reach it.
	/// </summary>
	[JsonPropertyName("Id")]
	public string? Id { get; init; }

	[JsonPropertyName(PostalAddressSchema.Line1)]
	public string? Line1 { get; init; }

	[JsonPropertyName(PostalAddressSchema.Line2)]
	public string? Line2 { get; init; }

	[JsonPropertyName(PostalAddressSchema.Line3)]
	public string? Line3 { get; init; }

	[JsonPropertyName(PostalAddressSchema.Line4)]
	public string? Line4 { get; init; }

	[JsonPropertyName(PostalAddressSchema.Line5)]
	public string? Line5 { get; init; }

	[JsonPropertyName(PostalAddressSchema.City)]
	public string? City { get; init; }

	[JsonPropertyName(PostalAddressSchema.Region)]
	public string? Region { get; init; }

	[JsonPropertyName(PostalAddressSchema.PostalCode)]
	public string? PostalCode { get; init; }

	[JsonPropertyName(PostalAddressSchema.Country)]
	public string? Country { get; init; }

	/// <summary>
	/// The service sends coordinates as text, e.g. "37.42".
	/// </summary>
	[JsonPropertyName(PostalAddressSchema.Latitude)]
	[JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
	public float? Latitude { get; init; }

	/// <summary>
	/// Like Latitude, this accepts a JSON string that holds a number, such as "-122.08", as well as
	/// a plain number. A string that is not a number makes deserialization throw.
	/// </summary>
	[JsonPropertyName(PostalAddressSchema.Longitude)]
	[JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
	public float? Longitude { get; init; }
}
