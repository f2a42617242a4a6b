using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class IntakeFormElementEndpoint : EndpointBase<IntakeFormElementJson, ApiClient>
{
    /// <summary>
    /// Custom object for intake form elements. Its API name is the package's intake element
    /// object, not one named after this class.
    /// </summary>
    public IntakeFormElementEndpoint() : base(EndpointTables.IntakeFormElement)
    {
    }
}
