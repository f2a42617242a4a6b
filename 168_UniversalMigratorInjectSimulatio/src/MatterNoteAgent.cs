/*
 * Note agent for matter notes, whose parent table is the storage table mapped to MatterPacket.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class MatterNoteAgent : NoteAgent<Include_MatterNote>
    {
        protected override string ParentTable => MigrationDbContextTables.GetTableNameForPacket<MatterPacket>();
    }
}
