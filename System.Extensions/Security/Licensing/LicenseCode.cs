namespace System.Security.Licensing;

/// <summary>
/// A licence code as the user pastes it or the licence server sends it: the signed content and its
/// signature, written as two base64url parts joined by a dot. A parsed code is not yet trusted;
/// <see cref="LicenseEngine{TCode}" /> verifies the signature before it reads the content.
/// </summary>
public sealed record LicenseCode
{
	public required ImmutableArray<byte> Content { get; init; }

	public required ImmutableArray<byte> Signature { get; init; }
}
