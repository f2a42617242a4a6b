using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// Matter participants, under the "matterParticipants" path.
/// </summary>
public class MatterParticipantEndpoint
: Endpoint<string, MatterParticipantJson>
{
protected override IEnumerable<string> EndpointFragment() => ["matterParticipants"];
}
