/*
 * Exposes the JalmeVan legacy data to the migration engine. GetSources hands the base class a
 * collection of list methods, one per record type. ListCustomObjectAsync reads rows from any named
 * table, reusing the connection string and connection type of the shared connection.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.JalmeVan.Legacy;

namespace UniversalMigrator.Extract.JalmeVan
{
    class LegacyDatabase : LegacyDatabaseBase
    {
        /// <summary>
        /// Casts the inherited Connection to PolymorphicDatabaseConnection once for each value it
        /// reads, so a connection of any other type throws InvalidCastException here. The token
        /// passes through unchanged and defaults to none.
        /// </summary>
        public IAsyncEnumerable<CustomObject> ListCustomObjectAsync(string TableName, CancellationToken Token = default) => CustomObject.ListAsync(TableName: TableName, ConnectionString: ((PolymorphicDatabaseConnection)Connection).ConnectionString, ConnectionType: ((PolymorphicDatabaseConnection)Connection).ConnectionType, Token: Token);

        /// <summary>
        /// Collection-initializer syntax calls the collection's Add once per brace entry, each time
        /// with a ListAsync method group. Each listed record type thereby hands its reader to the
        /// base class.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources() => new LegacyDatabaseInvokers
        {
            { CalendarEntryDiary.ListAsync },
            { CalendarEntryHoliday.ListAsync },
            { CalendarEntryCategory.ListAsync },
            { City.ListAsync },
            { Communication.ListAsync },
            { Contact.ListAsync },
            { StatusType.ListAsync },
            { County.ListAsync },
            { Court.ListAsync },
            { Document.ListAsync },
            { DocumentCategory.ListAsync },
            { ExpenseEntry.ListAsync },
            { ExpenseEntryLien.ListAsync },
            { ExpenseEntryTemplate.ListAsync },
            { Gender.ListAsync },
            { Judge.ListAsync },
            { Language.ListAsync },
            { Matter.ListAsync },
            { MatterParticipatingInsurer.ListAsync },
            { MatterParticipatingContact.ListAsync },
            { MatterParticipatingContactMedical.ListAsync },
            { MatterParticipatingUser.ListAsync },
            { MatterStage.ListAsync },
            { NoteCategory.ListAsync },
            { MatterNote.ListAsync },
            { MatterNoteInjury.ListAsync },
            { MatterNoteNegotiation.ListAsync },
            { Office.ListAsync },
            { PhoneAddress.ListAsync },
            { PhoneType.ListAsync },
            { PostalAddress.ListAsync },
            { PracticeArea.ListAsync },
            { User.ListAsync },
            { VehicleNote.ListAsync }
        };
    }
}
