/*
 * An agent-options record whose copy constructor only delegates to the base, so with-expressions
 * copy just the inherited state.
 */
namespace UniversalMigrator.Agents;

public partial record Authorization_SessionTokenCsv
    : AuthorizationAgentOptions
{
    protected Authorization_SessionTokenCsv(Authorization_SessionTokenCsv original) : base(original) {}
    public Authorization_SessionTokenCsv() : base() { }
}
