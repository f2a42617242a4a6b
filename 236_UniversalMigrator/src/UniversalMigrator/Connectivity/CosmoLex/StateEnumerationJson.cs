/*
 * A state enumeration entry keyed by a long id, holding short and long names plus their uppercase
 * forms.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public record StateEnumerationJson : JsonBase<long>
{
	public required string ShortName { get; init; } = string.Empty;
	public required string LongName { get; init; } = string.Empty;
	public required string ShortNameUpper { get; init; } = string.Empty;
	public required string LongNameUpper { get; init; } = string.Empty;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        // Adds only LongName to the data section of the base debugger text.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(LongName);
    }
}
