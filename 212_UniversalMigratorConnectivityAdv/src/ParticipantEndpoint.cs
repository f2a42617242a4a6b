/*
 * Endpoint for ParticipantJson records, giving EndpointBase the literal advpm__Participant__c
 * table name.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ParticipantEndpoint : EndpointBase<ParticipantJson, ApiClient>
{
    public ParticipantEndpoint() : base("advpm__Participant__c")
    {
    }
}
