/*
 * Exposes CustomFieldValueJson records, keyed by string, at the customFieldValues path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class CustomFieldValueEndpoint
: Endpoint<string, CustomFieldValueJson>
{
protected override IEnumerable<string> EndpointFragment() => ["customFieldValues"];
}
