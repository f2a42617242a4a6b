/*
 * Record for a practice area, identified through IHasId by CaseTypeId, that adds its Title to the
 * base debugger display.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record PracticeAreaJson : JsonBase, IHasId<string>
{
	public string CaseTypeId { get; init; }
	string IHasId<string>.Id => CaseTypeId;
	public string Title { get; init; }
	public DateTimeOffset DateCreated { get; init; }
	public DateTimeOffset DateModified { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Title);
	}
}
