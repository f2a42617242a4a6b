/*
 * Lookup of ContactIdLookUp entries from ContactIdLookUpCache, keyed by the pair of NameType and
 * NameId.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class ContactIdLookUpCache_ByContactId
        : AsyncLookup<(string NameType, string NameId), ContactIdLookUp, ContactIdLookUp>.FromQuery<ContactIdLookUpCache>
    {
        /// <summary>
        /// No comparer override is given here, so matching on the tuple key does not explicitly
        /// ignore case.
        /// </summary>
        protected override (string NameType, string NameId) GetId(ContactIdLookUp Input)
            => (Input.NameType!, Input.NameId!);
    }
}
