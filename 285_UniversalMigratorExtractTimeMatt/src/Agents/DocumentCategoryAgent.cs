/*
 * Turns each code held in the document category cache into one document category packet. The codes
 * come from the cache rather than from a query, and each packet carries the code's id, subject and
 * description.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extractor;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents
{
	internal class DocumentCategoryAgent : Agent<Code, Include_DocumentCategory>
	{
		public required DocumentCategoryCache Cache
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
		{
			var frame = new Frame<DocumentCategoryPacket>();
			frame.Original.Id = Input.Id;
			frame.Original.ReferenceCode = Input.Id;
			frame.Original.Subject = Input.Subject;
			frame.Original.Description = Input.Description;

			// Exactly one packet is yielded per cached code.
			yield return frame.Create();
		}

		protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token)
		{
			return Cache.SafeValues.ToAsyncEnumerable();
		}
	}
}
