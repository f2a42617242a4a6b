using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;

namespace UniversalMigrator.Connectivity;

public static class PkceValues
{
	/// <summary>
	/// A new verifier of 32 random bytes (43 URL-safe characters) and its S256 challenge, the
	/// unpadded Base64Url of the SHA-256 of the verifier (RFC 7636).
	/// </summary>
	public static PkceValue CreateRandom()
	{
		var Verifier = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
		var Challenge = Base64Url.EncodeToString(SHA256.HashData(Encoding.ASCII.GetBytes(Verifier)));

		return new PkceValue
		{
			Code_Verifier = Verifier,
			Code_Challenge = Challenge,
			Code_Challenge_Method = "S256",
		};
	}
}
