/*
 * Notes scoped to one person: paging goes through PersonUri with the required PersonId.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class PersonNoteEndpoint : NoteEndpoint
	{
		public required long PersonId { get; init; }

		protected override string PageUriFragment() => PersonUri(PersonId);
	}
}
