/*
 * Exposes ContactPhoneNumberJson records, keyed by string, at the contactPhoneNumbers path
 * segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactPhoneNumberEndpoint
: Endpoint<string, ContactPhoneNumberJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contactPhoneNumbers"];
}
