/*
 * Endpoint at "rest/participantdatafieldvalues" for relationship-type custom field values.
 */
namespace CYNOVIA.FenviRex;

public class RelationshipTypeCustomFieldInstanceEndpoint
	: Endpoint<RelationshipTypeCustomFieldInstanceRequest, string, RelationshipTypeCustomFieldInstanceJson>
{
	public override string Fragment => "rest/participantdatafieldvalues";
}
