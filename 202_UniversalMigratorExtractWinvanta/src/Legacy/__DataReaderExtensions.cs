/*
 * Adds a parse helper that reads a string column and upper-cases it using invariant culture rules.
 */
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CS1591

namespace UniversalMigrator.Extract.Winvantage.Legacy;

internal static class __DataReaderExtensions
{
	public static string TryParseUpperString(this DataReaderParserContext This, string Column)
		=> This.TryParseString(Column, true).ToUpperInvariant();
}
