/*
 * A request to add an attribute definition to a repository; it carries the definition in Data and
 * appends it to the base debugger display.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record AttributeDefinitionAddRequest:
	RepositoryIdRequest
{
	public AttributeDefinitionJson Data { get; init; } = new();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base
				.GetDebuggerDisplayBuilder(Builder)
				.Add(Data);
	}
}
