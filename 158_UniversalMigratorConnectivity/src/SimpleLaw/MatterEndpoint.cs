using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// Matter records, addressed under the "matters" path.
/// </summary>
public class MatterEndpoint
: Endpoint<string, MatterJson>
{
protected override IEnumerable<string> EndpointFragment() => ["matters"];
}
