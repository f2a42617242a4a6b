/*
 * An agent-options record whose copy constructor only delegates to the base, so with-expressions
 * copy just the inherited state.
 */
namespace UniversalMigrator.Agents;

public partial record Authorization_ServiceTokenCsv
    : AuthorizationAgentOptions
{
    protected Authorization_ServiceTokenCsv(Authorization_ServiceTokenCsv original) : base(original) {}
    public Authorization_ServiceTokenCsv() : base() { }
}
