using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
/// <summary>
/// Matter notes, addressed under the "matterNotes" path.
/// </summary>
public class MatterNoteEndpoint
: Endpoint<string, MatterNoteJson>
{
protected override IEnumerable<string> EndpointFragment() => ["matterNotes"];
}
