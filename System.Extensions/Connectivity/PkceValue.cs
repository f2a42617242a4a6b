namespace UniversalMigrator.Connectivity;

/// <summary>
/// A PKCE pair for the OAuth authorization-code flow: the secret verifier sent with the code, and the
/// challenge (with its method) sent in the sign-in address.
/// </summary>
public sealed record PkceValue
{
	public required string Code_Verifier { get; init; }

	public required string Code_Challenge { get; init; }

	public required string Code_Challenge_Method { get; init; }
}
