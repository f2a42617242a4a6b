/*
 * Adds an existing user, by UserId, to a repository. UserId starts empty, and the debugger display
 * maps the user id to the repository id.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public record UserAddExistingRequest : RepositoryIdRequest
{
	public UserAddExistingRequest()
	{
		this.UserId = string.Empty;
	}

	public string UserId { get; init; }

	public bool External { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(this.UserId, this.RepositoryId);
	}
}
