/*
 * Endpoint at "rest/actionparticipants" using RelationshipRequest and RelationshipJson.
 */
namespace CYNOVIA.FenviRex;

public class RelationshipEndpoint
	: Endpoint<RelationshipRequest, string, RelationshipJson>
{
	public override string Fragment => "rest/actionparticipants";
}
