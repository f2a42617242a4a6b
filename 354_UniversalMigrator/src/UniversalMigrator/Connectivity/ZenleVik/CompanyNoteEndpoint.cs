/*
 * Notes scoped to one company: paging goes through CompanyUri with the required CompanyId.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CompanyNoteEndpoint : NoteEndpoint
	{
		public required long CompanyId { get; init; }

		protected override string PageUriFragment() => CompanyUri(CompanyId);
	}
}
