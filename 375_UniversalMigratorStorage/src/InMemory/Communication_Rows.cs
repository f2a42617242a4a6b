/*
 * Caches communication packet frames using only the inherited loading and ById index.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class Communication_Rows : Row_Cache<CommunicationPacket>
{
	public Communication_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
