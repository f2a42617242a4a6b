/*
 * Exposes ContactPostalAddressJson records, keyed by string, at the contactPostalAddresses path
 * segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactPostalAddressEndpoint
: Endpoint<string, ContactPostalAddressJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contactPostalAddresses"];
}
