/*
 * Result records for authentication attempts; the generic form adds the context that its
 * constructor receives.
 */
namespace UniversalMigrator.Agents;

public abstract record AuthenticationAgentResults : AgentResults
{
	protected AuthenticationAgentResults() : base() { }
}

public record AuthenticationAgentResults<TContext, TClient> : AuthenticationAgentResults<TClient>
	where TClient : class
{
	public AuthenticationAgentResults(TContext Context) : base()
	{
		this.Context = Context;
	}

	public TContext Context { get; init; }
}
