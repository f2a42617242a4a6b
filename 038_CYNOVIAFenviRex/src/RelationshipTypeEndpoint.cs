/*
 * Binds relationship-type data, long keys and relationship-type records to rest/participanttypes.
 */
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

public class RelationshipTypeEndpoint : Endpoint<RelationshipTypeData, long, RelationshipTypeJson>
{
    public override string Fragment => "rest/participanttypes";
}
