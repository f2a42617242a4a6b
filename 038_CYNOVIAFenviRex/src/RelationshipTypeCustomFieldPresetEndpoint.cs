/*
 * Binds the preset request, string keys and preset records to the
 * rest/participantdatafielddropdownchoices fragment path.
 */
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

public class RelationshipTypeCustomFieldPresetEndpoint : Endpoint<RelationshipTypeCustomFieldPresetRequest, string, RelationshipTypeCustomFieldPresetJson>
{
    public override string Fragment => "rest/participantdatafielddropdownchoices";
}
