/*
 * An agent-options record whose copy constructor only delegates to the base, so with-expressions
 * copy just the inherited state.
 */
namespace UniversalMigrator.Agents;

public partial record Authorization_AccessTokenCsv
    : AuthorizationAgentOptions
{
    protected Authorization_AccessTokenCsv(Authorization_AccessTokenCsv original) : base(original) {}
    public Authorization_AccessTokenCsv() : base() { }
}
