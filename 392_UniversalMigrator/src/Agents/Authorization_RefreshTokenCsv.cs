/*
 * An agent-options record whose copy constructor only delegates to the base, so with-expressions
 * copy just the inherited state.
 */
namespace UniversalMigrator.Agents;

public partial record Authorization_RefreshTokenCsv
    : AuthorizationAgentOptions
{
    protected Authorization_RefreshTokenCsv(Authorization_RefreshTokenCsv original) : base(original) {}
    public Authorization_RefreshTokenCsv() : base() { }
}
