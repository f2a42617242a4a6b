/*
 * Exposes ContactEmailAddressJson records, keyed by string, at the contactEmailAddresses path
 * segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactEmailAddressEndpoint
: Endpoint<string, ContactEmailAddressJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contactEmailAddresses"];
}
