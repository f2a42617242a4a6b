/*
 * Regroups the values from CustomAttributeValueCache_ById by ObjectId and uppercased Name, with
 * null becoming T.String, the same key CustomAttributeSearch.ByIdName builds.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class CustomAttributeValueCache_ByIdName : AsyncLookup<(long, string), CustomAttributeValue, CustomAttributeValue>.FromQuery<CustomAttributeValueCache_ById>
    {
        protected override (long, string) GetId(CustomAttributeValue Input)
        {
            return (Input.ObjectId, Input.Name?.ToUpperInvariant() ?? T.String);
        }
    }
}
