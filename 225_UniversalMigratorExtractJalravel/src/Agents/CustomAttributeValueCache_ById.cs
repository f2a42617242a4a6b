/*
 * Indexes custom attribute values from the legacy database by ObjectId; the name and name-role
 * caches regroup this source.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class CustomAttributeValueCache_ById : LegacyDatabaseLookup<LegacyDatabase, long, CustomAttributeValue>
    {
        protected override long GetId(CustomAttributeValue Input)
        {
            return Input.ObjectId;
        }
    }
}
