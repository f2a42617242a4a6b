/*
 * Holds a custom field definition read from a legacy row. Derived parsers call ParserBase with
 * their own id column, while the type, name, options, display name and sort columns are read
 * through shared ordinals. The options column is split into a list of distinct, non-blank choices.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

record CustomFieldDefinition : LegacyRecord<long>
{
	protected override Type EqualityContract => typeof(CustomFieldDefinition);

	public required long CustomFieldTypeId { get; init; }
	public required string MergeField { get; init; }
	public required ImmutableArray<string> Options { get; init; }
	public required long Sort { get; init; }
	public required string DisplayName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(DisplayName);

	/// <summary>
	/// Splits on "::", filters with WhereIsNotBlank, then Distinct keeps the first of each repeat,
	/// so "a::b::a" gives ["a","b"]. Value must not be null because Split is called on it directly.
	/// </summary>
	static ImmutableArray<string> GetOptions(string Value) =>
		[.. Value.Split("::").WhereIsNotBlank().Distinct()];
	protected static CustomFieldDefinition ParserBase(DataReaderParserContext Context, string IdColumn) =>
		new()
		{
			Id = Context.TryParseLong(IdColumn),
			CustomFieldTypeId = Context.TypeId(CommonOrdinals.TypeId),
			MergeField = Context.TryParseString(CommonOrdinals.Name, true)!,
			Options = GetOptions(Context.TryParseString(CustomFieldOrdinals.Options, true)!),
			DisplayName = Context.TryParseString(CommonOrdinals.DisplayName, true)!,
			Sort = Context.TryParseLong(CustomFieldOrdinals.Sort)
		};
}
