/*
 * Abstract base for lexicon records: adds LexiconId, ForItemId and Subject to the Int64-keyed
 * legacy record, and appends Subject to the base debugger text.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Legacy;
#nullable enable

internal abstract record LexiconBase: 
	LegacyRecord<Int64>,
	IHasLexiconId,
	IEquatable<UniversalMigrator.Extract.Fentenia.Legacy.LexiconBase>
{
	public required Int64 LexiconId { get; init; }
	public required Int64 ForItemId { get; init; }
	public required string Subject { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}
}
