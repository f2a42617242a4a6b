/*
 * Holds one property definition read from JSON: its data type, title, description, and mandatory,
 * multi-valued and protected flags.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record PropertyJson : JsonBase
{
	public string? DataType { get; init; }

	public string? Title { get; init; }

	public string? Description { get; init; }

	public bool IsMandatory { get; init; }

	public bool IsMandatoryEnforced { get; init; }

	public bool IsMultiValued { get; init; }

	public bool IsProtected { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The data type goes in the type slot and the title in the data slot.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(DataType).Data.Add(Title);
	}
}
