namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// A phone or fax number; the base record's field name tells which one it is.
/// </summary>
public record PhoneNumberJson : FieldJson
{
	public string? Number { get; init; }
	public string? Extension { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Number);
}
