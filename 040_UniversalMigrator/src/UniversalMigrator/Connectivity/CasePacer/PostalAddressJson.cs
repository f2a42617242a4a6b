using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// A case pacer models an address with
/// <c>AddressId</c>,
/// <c>AddressTypeId</c>,
/// <c>AddressLine1</c>,
/// <c>AddressLine2</c>,
/// <c>City</c>,
/// <c>County</c>,
/// <c>State</c>,
/// <c>ZipCode</c>,
/// <c>Country</c>,
/// <c>Description</c>,
/// <c>Modified</c>, and
/// <c>IsDeleted</c>,
/// whereby <c>AddressId</c> is read into the common <c>Id</c>.
/// </summary>
public record PostalAddressJson : JsonRecord<long>, IModified, IIsDeleted
{
	/// <summary>
	/// The service sends the key as AddressId; the attribute maps it onto the shared Id so generic
	/// code reads every record the same way.
	/// </summary>
	[JsonPropertyName("AddressId")]
	public override long Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	/// <summary>
	/// Matches PostalAddressLocationJson.Id, whose AddressTypeName gives the location kind.
	/// </summary>
	public long? AddressTypeId { get; init; }

	public string? AddressLine1 { get; init; }

	public string? AddressLine2 { get; init; }

	public string? City { get; init; }

	public string? County { get; init; }

	public string? State { get; init; }

	public string? ZipCode { get; init; }

	public string? Country { get; init; }

	public string? Description { get; init; }

	public DateTimeOffset? Modified { get; init; }

	/// <summary>
	/// Nullable, so a missing flag reads as null rather than false.
	/// </summary>
	public bool? IsDeleted { get; init; }
}
