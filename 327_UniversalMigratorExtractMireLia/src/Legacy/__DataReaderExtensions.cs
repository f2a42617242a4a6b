using UniversalMigrator.Storage.FireBird;
using System;
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;
using System.Data.Common;
namespace UniversalMigrator.Extract.MireLia.Legacy;

/// <summary>
/// Record extension.
/// </summary>
static class __DataReaderExtensions
{
	/// <summary>
	/// Parse the string as uppercase string.
	/// </summary>
	public static string TryParseUpperString(
			this DataReaderParserContext This,
			string Column)
		=> This.TryParseString(Column).ToUpperInvariant();
}
