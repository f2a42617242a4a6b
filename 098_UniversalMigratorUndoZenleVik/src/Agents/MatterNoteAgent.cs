using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.ZenleVik.Agents;

/// <summary>
/// Removes the notes migrated onto matters, using the base delete.
/// </summary>
internal class MatterNoteAgent : Agent<NotePacket, Include_MatterNote>
{
	protected override IQueryable<Frame<NotePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<NotePacket>> DbSet)
		=> base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
}
