/*
 * Describes one end of an association: its class, its mandatory rules and whether it allows many.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record AssociationJsonLink : JsonRecord
{
	public string? Cls { get; init; }

	public bool IsMandatory { get; init; }

	public bool IsMandatoryEnforced { get; init; }

	public bool IsMany { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The postfix pairs IsMany with " *" to mark an end that allows many.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Cls).Postfix.AddExpression(IsMany, " *");
	}
}
