/*
 * Abstract base for agent option records that starts AgentOptionsFlag with a null flag and reuses
 * its debugger display unchanged.
 */
using UniversalMigrator.Options;

namespace UniversalMigrator.Agents;

public abstract record AgentOptionsBase : AgentOptionsFlag
{
    protected AgentOptionsBase() : base(default(bool?))
    {
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
	   base.GetDebuggerDisplayBuilder(Builder);
}
