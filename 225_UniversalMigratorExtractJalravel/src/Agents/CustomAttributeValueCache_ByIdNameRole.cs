using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    /// <summary>
    /// Both name and role are uppercased in the key, and a null name or role throws here.
    /// </summary>
    internal class CustomAttributeValueCache_ByIdNameRole : AsyncLookup<(long, string, string), CustomAttributeValue, CustomAttributeValue>.FromQuery<CustomAttributeValueCache_ById>
    {
        protected override (long, string, string) GetId(CustomAttributeValue Input)
        {
            return (Input.ObjectId, Input.Name.ToUpperInvariant(), Input.Role.ToUpperInvariant());
        }
    }
}
