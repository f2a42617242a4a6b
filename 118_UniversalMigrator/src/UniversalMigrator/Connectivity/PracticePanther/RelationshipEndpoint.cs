/*
 * Reads RelationshipJson records from the relationships path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class RelationshipEndpoint()
	: JsonEndpoint<RelationshipJson>
{
	protected override string GetFragment() => "relationships";
}
