/*
 * Describes one association read from JSON, with child and protected flags and a source end and a
 * target end.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record AssociationJson : JsonBase
{
	public bool IsChild { get; init; }

	public bool IsProtected { get; init; }

	public AssociationJsonLink? Source { get; init; }

	public AssociationJsonLink? Target { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// A missing end gives a null class name here instead of throwing.
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(Source?.Cls, Target?.Cls);
	}
}
