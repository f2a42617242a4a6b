/*
 * Adds to the base authentication result an optional client of the given type, set only during
 * initialization.
 */
namespace UniversalMigrator.Agents;

public abstract record AuthenticationAgentResults<TClient> : AuthenticationAgentResults where TClient : class
{
	public TClient? Client { get; init; }
}
