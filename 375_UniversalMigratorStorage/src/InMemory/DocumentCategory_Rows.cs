/*
 * Caches document category frames using only the inherited loading and ById index.
 */
using System;

namespace UniversalMigrator.Storage.InMemory;

public class DocumentCategory_Rows : Row_Cache<DocumentCategoryPacket>
{
	public DocumentCategory_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
	}
}
