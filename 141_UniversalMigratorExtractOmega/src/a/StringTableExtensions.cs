// Stand-in for the hidden text accessors api() and awi() (an id for a missing key and a kind of
// ledger category): the original table is not in this repository, so every accessor returns
// string.Empty.
namespace UniversalMigrator.Extract.Omega.Agents;

internal static class StringTableExtensions
{
	internal static string api(this string This) => string.Empty;

	internal static string awi(this string This) => string.Empty;
}
