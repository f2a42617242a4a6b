/*
 * Note agent for contact notes, whose parent table is the storage table mapped to ContactPacket.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class ContactNoteAgent : NoteAgent<Include_ContactNote>
    {
        protected override string ParentTable => MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();
    }
}
