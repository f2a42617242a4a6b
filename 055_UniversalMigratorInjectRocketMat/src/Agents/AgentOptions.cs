/*
 * Agent options that add no members to InjectorAgentOptionsBase.
 */
namespace UniversalMigrator.Inject.RocketMatter.Agents;

internal record AgentOptions : UniversalMigrator.Agents.InjectorAgentOptionsBase;
