/*
 * Note record that refers to its user and contact by nullable long ids, but to Last_Updated_By
 * through IdReference<UserJson>.
 */
namespace UniversalMigrator.Connectivity.Keap;


public record NoteJson : JsonBase
{
	public long? User_Id { get; init; }
	public long? Contact_Id { get; init; }
	public string Title { get; init; }
	public string Body { get; init; }
	public IdReference<UserJson>? Last_Updated_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
}
