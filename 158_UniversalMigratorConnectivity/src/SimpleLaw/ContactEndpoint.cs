/*
 * Exposes ContactJson records, keyed by string, at the contacts path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactEndpoint
: Endpoint<string, ContactJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contacts"];
}
