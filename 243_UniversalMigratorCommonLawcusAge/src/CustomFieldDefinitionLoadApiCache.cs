/*
 * Holds custom field definition loads keyed by string, filled through
 * CustomFieldDefinitionLoadApiQuery, with no members beyond its generic arguments.
 */
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class CustomFieldDefinitionLoadApiCache : ApiCache<string, CustomFieldDefinitionLoadJson, CustomFieldDefinitionLoadApiQuery>
	{
	}
}
