/*
 * Exposes ContactNoteJson records, keyed by string, at the contactNotes path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactNoteEndpoint
: Endpoint<string, ContactNoteJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contactNotes"];
}
