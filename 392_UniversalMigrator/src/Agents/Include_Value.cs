/*
 * A plain include flag option that carries no value, built on the agent flag.
 */
namespace UniversalMigrator.Agents;

public record Include_Value()
   : AgentOptionsFlag;
