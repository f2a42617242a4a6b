/*
 * Declares a double-keyed dictionary of contacts over the legacy database and an async lookup that
 * indexes those contacts by GuidId.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy
{
    class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, double, Contact>
    {

    }

    class ContactCache_ByGuid : AsyncLookup<string, Contact, Contact>.FromQuery<ContactCache>
    {
        protected override string GetId(Contact Input)
        {
            return Input.GuidId;
        }
    }
}
