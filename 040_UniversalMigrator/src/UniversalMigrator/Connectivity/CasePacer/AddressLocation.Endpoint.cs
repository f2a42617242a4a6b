namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// Accesses the case pacer resource
/// <c>AddressLocation</c>
/// with
/// <c>AddressTypeId</c>,
/// <c>AddressTypeName</c>, and
/// <c>Modified</c>.
/// </summary>
public class PostalAddressLocationEndpoint : QueryEndpoint<PostalAddressLocationJson>
{
	/// <summary>
	/// Relative path of the query resource; the base endpoint resolves it against the host.
	/// </summary>
	protected override string GetDefaultPath()
		=> @"AddressLocation";
}
