/*
 * Declares an async dictionary of property definitions with long keys, filled by
 * PropertyDefinitionApiQuery.
 */
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles
{
    public class PropertyDefinitionApiCache :
        AsyncDictionary<long, PropertyDefinitionJson, PropertyDefinitionJson>.FromQuery<PropertyDefinitionApiQuery>;
}
