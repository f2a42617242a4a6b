namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Represents a search capable of locating signature request(s).
/// See <see href="https://developers.hellosign.com/api/reference/operation/signatureRequestList/"/>.
/// </summary>
public record SignatureRequestSearchRequest : QuerySearchRequest
{
}
