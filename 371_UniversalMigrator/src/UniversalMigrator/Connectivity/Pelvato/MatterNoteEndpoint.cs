/*
 * Fills the three query hooks of DataQueryEndpoint with fixed text for MatterNoteJson items.
 */
namespace UniversalMigrator.Connectivity.Pelvato;
public class MatterNoteEndpoint
	: DataQueryEndpoint<MatterNoteJson>
{
	protected override string QueryOperation() => "matters";

	protected override string QueryHeader() =>
		"query matters" + BodyContent() + "(";

	/// <summary>
	/// Each field name ends in a space, so the names stay separated when they are joined.
	/// </summary>
	protected override string ItemFragment() =>
		 "Id " +
		 "CreatedDate " +
		 "PostedDate " +
		 "ModifiedDate " +
		 "FolderTypeName " +
		 "Summary " +
		 "EntityId " +
		 "EntityTypeId " +
		 "NoteTypeId " +
		 "NoteTypeName " +
		 "Notes " +
		 "Pinned ";
}
