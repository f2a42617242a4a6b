/*
 * Declares the contact store as a LegacyDatabaseDictionary with long keys. It also declares a
 * string-keyed lookup over that store that keys each contact by RpKey. The lookup reads its values
 * from the required ContactCache.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>
    {
    }

    internal class ContactCache_ByRpKey : AsyncLookup<string, Contact>
    {
        public required ContactCache Cache { protected get; init; }

        /// <summary>
        /// Each contact is keyed by RpKey, the string that callers look contacts up by.
        /// </summary>
        protected override string GetId(Contact Input)
        {
            return Input.RpKey;
        }
    
        protected override IAsyncEnumerable<Contact> GetValuesAsync()
        {
            return Cache;
        }
    }
    
}
