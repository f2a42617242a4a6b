/*
 * Declares four empty records derived from Activate_Agent, each marked with
 * Activate_AgentAttribute naming one agent type, so each record serves as a distinct type tied to
 * that agent.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading.Tasks;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Data.Tables;
using global::UniversalMigrator.Data;
namespace UniversalMigrator.Extract.LeapDesktop.Agents;

/// <summary>
/// Adds no members of its own; its only link to DocumentContentAgent is the attribute argument.
/// </summary>
[UniversalMigrator.Agents.Activate_AgentAttribute(typeof(UniversalMigrator.Extract.LeapDesktop.Agents.DocumentContentAgent))]
public record Activate_DocumentContentAgent : Activate_Agent
{
}

[UniversalMigrator.Agents.Activate_AgentAttribute(typeof(UniversalMigrator.Extract.LeapDesktop.Agents.DocumentFileAgent_Card))]
public record Activate_DocumentFileAgent_Card : Activate_Agent
{
}

/// <summary>
/// The custom and default precedent agents each get their own record, so the two stay separate
/// types.
/// </summary>
[UniversalMigrator.Agents.Activate_AgentAttribute(typeof(UniversalMigrator.Extract.LeapDesktop.Agents.DocumentFileAgent_Precedent_Custom))]
public record Activate_DocumentFileAgent_Precedent_Custom : Activate_Agent
{
}

[UniversalMigrator.Agents.Activate_AgentAttribute(typeof(UniversalMigrator.Extract.LeapDesktop.Agents.DocumentFileAgent_Precedent_Default))]
public record Activate_DocumentFileAgent_Precedent_Default : Activate_Agent
{
}
