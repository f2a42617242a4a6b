/*
 * Registers one asynchronous list reader for each of sixteen legacy record types and returns them
 * from GetSources. Each entry stores the type's static ListAsync method as a delegate without
 * calling it, so building the set reads no records.
 */
using UniversalMigrator.Extract.RalteFen.Legacy;
using L = UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen
{
    /// <summary>
    /// Lists the legacy record sets that can be read for migration.
    /// </summary>
    internal class LegacyDatabase : LegacyDatabaseBase
    {
        /// <inheritdoc />
        protected override LegacyDatabaseInvokers GetSources()
        {
            // A new invoker set is created on each call, and nothing here caches it.
            var results = new LegacyDatabaseInvokers();
            // The type argument and the ListAsync method group must name the same legacy type,
            // because together they form the entry that reads that type's records.
            results.Add<L.Address>(L.Address.ListAsync);
            results.Add<L.CalendarEntry>(L.CalendarEntry.ListAsync);
            results.Add<L.CalendarEntryParticipatingContact>(L.CalendarEntryParticipatingContact.ListAsync);
            results.Add<L.Contact>(L.Contact.ListAsync);
            results.Add<L.DocumentFile>(L.DocumentFile.ListAsync);
            results.Add<L.DocumentFileVersion>(L.DocumentFileVersion.ListAsync);
            results.Add<L.DocumentFolder>(L.DocumentFolder.ListAsync);
            results.Add<L.DocumentFolderTagRelatedDocumentFolder>(L.DocumentFolderTagRelatedDocumentFolder.ListAsync);
            results.Add<L.DocumentTagRelatedDocumentFile>(L.DocumentTagRelatedDocumentFile.ListAsync);
            results.Add<L.LookUpCode>(L.LookUpCode.ListAsync);
            results.Add<L.LookUpCodeType>(L.LookUpCodeType.ListAsync);
            results.Add<L.Office>(L.Office.ListAsync);
            results.Add<L.PostalAddress>(L.PostalAddress.ListAsync);
            results.Add<L.TaskEntry>(L.TaskEntry.ListAsync);
            results.Add<L.TaskEntryCategoryRelatedTaskEntry>(L.TaskEntryCategoryRelatedTaskEntry.ListAsync);
            results.Add<L.User>(L.User.ListAsync);
            return results;
        }
    }
}
