/*
 * Exposes ContactCategoryParticipantJson records, keyed by string, at the
 * contactCategoryParticipants path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactCategoryParticipantEndpoint
: Endpoint<string, ContactCategoryParticipantJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contactCategoryParticipants"];
}
