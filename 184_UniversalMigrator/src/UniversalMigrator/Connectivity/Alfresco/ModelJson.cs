/*
 * Holds one content model read from JSON: author, description, namespace prefix and URI. The
 * debugger shows its description.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public record ModelJson : JsonBase
{
	public string? Author { get; init; }

	public string? Description { get; init; }

	public string? NamespacePrefix { get; init; }

	public string? NamespaceUri { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
	}
}
