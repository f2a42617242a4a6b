/*
 * Abstract base for simulation query-extractor agents that take no agent arguments and carry a
 * target time zone.
 */
using UniversalMigrator.Common;
using UniversalMigrator.Data;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Simulation.Agents;

internal abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Required at initialization; only derived agents can read it, and nothing outside them can.
    /// </summary>
    public required UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
}
