/*
 * Groups the rows of MatterDocumentCache by DocumentId, so one lookup yields every matter link of
 * a document.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class MatterDocumentCache_ByDocumentFileId : AsyncLookup<long, MatterDocument>.FromQuery<MatterDocumentCache>
	{
		protected override long GetId(MatterDocument Input)
		{
			return Input.DocumentId;
		}
	}
}
