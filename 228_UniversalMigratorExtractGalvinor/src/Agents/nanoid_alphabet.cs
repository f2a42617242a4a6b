using NanoidDotNet;

namespace UniversalMigrator.Extract.Galvinor.Agents;

/// <summary>
/// Random ids over the URL-safe alphabet of the Nanoid package, for records that carry no code of
/// their own.
/// </summary>
internal static class nanoid_alphabet
{
	public static string GenerateString() => Nanoid.Generate();
}
