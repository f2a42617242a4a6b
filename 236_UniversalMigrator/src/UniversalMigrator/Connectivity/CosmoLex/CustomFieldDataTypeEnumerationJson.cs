/*
 * A string enumeration entry for a custom-field data type, carrying a description plus lists of
 * renderer entries and numeric merge-value-format entries.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CosmoLex;

public record CustomFieldDataTypeEnumerationJson : StringEnumerationJson
{
	public required string Description { get; init; } = string.Empty;
	public required ImmutableList<StringEnumerationJson> Renderers { get; init; } = ImmutableList.Create<StringEnumerationJson>();
	public required ImmutableList<LongEnumerationJson> MergeValueFormats { get; init; } = ImmutableList.Create<LongEnumerationJson>();

    /// <summary>
    /// Extends the base debugger text by putting Label in the data section and Description in the
    /// postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label).Postfix.Add(Description);
    }
}
