/*
 * Empty options record that injector agent options derive from, adding nothing to
 * AgentOptionsBase.
 */
using UniversalMigrator.References;


namespace UniversalMigrator.Agents;

public abstract record InjectorAgentOptionsBase
	: AgentOptionsBase

{
};
