/*
 * Declares a result type that aggregates string values keyed by CustomFieldDefinitionParentType,
 * inheriting all behavior from AggregateResult.
 */
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents
{
	internal class CustomFieldDefinitionPicklistOptionResult : AggregateResult<CustomFieldDefinitionPicklistOptionResult, CustomFieldDefinitionParentType, string>
	{

	}
}
