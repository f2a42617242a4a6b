/*
 * Adds nullable UTC creation and update times to the lexicon fields inherited from LexiconBase.
 */
using System;
using System.Collections.Immutable;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Legacy;

internal partial record CustomFieldPickItemLexicon : LexiconBase
{
	public required DateTime? Created_At_Utc { get; init; }
	public required DateTime? Updated_At_Utc { get; init; }
}
