using System.Security.Cryptography;

namespace UniversalMigrator.Extract.GoldMine;

/// <summary>
/// Ids for rows that carry none of their own.
/// </summary>
internal static class RandomId
{
	/// <summary>
	/// A new random id of 16 hexadecimal digits.
	/// </summary>
	public static string From16() => Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
}
