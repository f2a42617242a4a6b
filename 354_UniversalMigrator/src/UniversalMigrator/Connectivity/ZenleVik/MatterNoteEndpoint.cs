/*
 * Notes scoped to one matter: paging goes through MatterUri with the required MatterId.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterNoteEndpoint : NoteEndpoint
	{
		public required long MatterId { get; init; }

		protected override string PageUriFragment() => MatterUri(MatterId);
	}
}
