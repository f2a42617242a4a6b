/*
 * Declares the practice-area store as a LegacyDatabaseDictionary over LegacyDatabase with long
 * keys. It has no members of its own.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, long, PracticeArea>
    {
    }
}
