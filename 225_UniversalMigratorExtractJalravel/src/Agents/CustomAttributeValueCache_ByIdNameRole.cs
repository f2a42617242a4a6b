using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    /// <summary>
    /// Both name and role are uppercased in the key; a null one becomes T.String, as the search does.
    /// </summary>
    internal class CustomAttributeValueCache_ByIdNameRole : AsyncLookup<(long, string, string), CustomAttributeValue, CustomAttributeValue>.FromQuery<CustomAttributeValueCache_ById>
    {
        protected override (long, string, string) GetId(CustomAttributeValue Input)
        {
            return (Input.ObjectId, Input.Name?.ToUpperInvariant() ?? T.String, Input.Role?.ToUpperInvariant() ?? T.String);
        }
    }
}
