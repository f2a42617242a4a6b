/*
 * Turns search text into uppercase word lists, either for one string or for each string of a
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Wpf;

internal static class MainWindowSearchHelper
{
	/// <summary>
	/// Trims and upper-cases with the invariant culture before splitting, so results ignore case
	/// and outer whitespace; empty pieces are dropped.
	/// </summary>
	public static ImmutableList<string> NormalizeText( string Input ) =>
		Input.Trim().ToUpperInvariant().SplitSpace( StringSplitOptions.RemoveEmptyEntries ).ToImmutableList();

	public static ImmutableList<ImmutableList<string>> NormalizeText( IEnumerable<string> Input ) =>
		Input.Select( x => NormalizeText( x ) ).ToImmutableList();
}
