/*
 * Exposes ContactCategoryJson records, keyed by string, at the contactCategories path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ContactCategoryEndpoint
: Endpoint<string, ContactCategoryJson>
{
protected override IEnumerable<string> EndpointFragment() => ["contactCategories"];
}
