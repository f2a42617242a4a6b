/*
 * Endpoint for IntakeFormJson records, giving EndpointBase the literal advpm__Intake_Form__c table
 * name.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class IntakeFormEndpoint : EndpointBase<IntakeFormJson, ApiClient>
{
    public IntakeFormEndpoint() : base("advpm__Intake_Form__c")
    {
    }
}
