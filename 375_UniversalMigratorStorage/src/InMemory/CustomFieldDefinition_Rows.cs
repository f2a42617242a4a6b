/*
 * Caches custom field definition frames using only the inherited loading and ById index.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class CustomFieldDefinition_Rows : Row_Cache<CustomFieldDefinitionPacket>
{
	public CustomFieldDefinition_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
