/*
 * Empty options record for legacy database query agents, adding nothing to
 * QueryExtractorAgentOptionsBase.
 */
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using Autofac;


namespace UniversalMigrator.Agents;

public abstract record LegacyDatabaseQueryAgentOptionsBase
	: QueryExtractorAgentOptionsBase
{
};
