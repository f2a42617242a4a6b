/*
 * Exposes CustomFieldDefinitionJson records, keyed by string, at the customFieldDefinitions path
 * segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class CustomFieldDefinitionEndpoint
: Endpoint<string, CustomFieldDefinitionJson>
{
protected override IEnumerable<string> EndpointFragment() => ["customFieldDefinitions"];
}
