/*
 * Keeps only the legacy document rows whose Kind is Folder, filtering the base class's stream as
 * rows arrive.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class DocumentFolderCache : LegacyDatabaseDictionary<LegacyDatabase, long, Document>
	{
		protected override IAsyncEnumerable<Document> GetValuesAsync()
		{
			return base.GetValuesAsync().Where(x => x.Kind == DocumentKind.Folder);
		}
	}
}
