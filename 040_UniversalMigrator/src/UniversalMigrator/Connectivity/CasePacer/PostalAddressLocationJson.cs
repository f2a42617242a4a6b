using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// A case pacer models an address location
/// with
/// <c>AddressTypeId</c>,
/// <c>AddressTypeName</c>, and
/// <c>Modified</c>,
/// whereby <c>AddressTypeId</c> is read into the common <c>Id</c>.
/// </summary>
public record PostalAddressLocationJson : JsonRecord<long>, IModified
{
	/// <summary>
	/// The key arrives as AddressTypeId and is stored as the common Id.
	/// </summary>
	[JsonPropertyName("AddressTypeId")]
	public override long Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	public string? AddressTypeName { get; init; }

	public DateTimeOffset? Modified { get; init; }

	/// <summary>
	/// Adds the type name to the base debugger display, after the Id.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.AddressTypeName);
}
