/*
 * Carries a new UserJson to add to a repository, starting from an empty one. The debugger display
 * shows its email.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record UserAddRequest : RepositoryIdRequest
{
	public UserAddRequest() : base()
	{
		this.Data = new UserJson();
	}

	public UserJson Data { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Data.Email);
	}
}
