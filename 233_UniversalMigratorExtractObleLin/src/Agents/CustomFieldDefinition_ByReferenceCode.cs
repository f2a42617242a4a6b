/*
 * Indexes the CustomFieldDefinition rows from CustomFieldDefinitionCache by their ReferenceCode
 * string, building on the AsyncLookup query base.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class CustomFieldDefinition_ByReferenceCode : AsyncLookup<string, CustomFieldDefinition, CustomFieldDefinition>.FromQuery<CustomFieldDefinitionCache>
{
    protected override string GetId(CustomFieldDefinition Input) => Input.ReferenceCode;
}
