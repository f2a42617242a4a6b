/*
 * Endpoint at "rest/participanttypedatafields" for relationship-type custom field definitions.
 */
namespace CYNOVIA.FenviRex;

public class RelationshipTypeCustomFieldDefinitionEndpoint
	: Endpoint<RelationshipTypeCustomFieldDefinitionRequest, long, RelationshipTypeCustomFieldDefinitionJson>
{
	public override string Fragment => "rest/participanttypedatafields";
}
