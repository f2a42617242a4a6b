namespace System.Security;

/// <summary>
/// The hash algorithms used for content signatures, e.g. HashCodeAlgorithms.SHA1.HashPath(Path).Format().AsHexString().
/// </summary>
public static class HashCodeAlgorithms
{
	public static HashCodeAlgorithm SHA1 { get; } = new(Cryptography.SHA1.HashData);

	public static HashCodeAlgorithm MD5 { get; } = new(Cryptography.MD5.HashData);

	public static HashCodeAlgorithm SHA256 { get; } = new(Cryptography.SHA256.HashData);
}
