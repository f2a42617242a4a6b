using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class IntakeFormElementEndpoint : EndpointBase<IntakeFormElementJson, ApiClient>
{
    /// <summary>
    /// Custom object for intake form elements. Its API name differs from the class name only by the
    /// prefix and underscores.
    /// </summary>
    public IntakeFormElementEndpoint() : base("advpm__Intake_Form_Element__c")
    {
    }
}
