/*
 * Turns document category records from a cached list into packet frames: GetItemsAsync hands back
 * the cache as the record stream, and ConvertItemAsync yields one packet per record only while the
 * category include option is enabled.
 */
#nullable enable

using Framework.Drawing;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents
{
	internal class DocumentCategoryAgent : Agent<DocumentCategoryJson, Include_Any>
	{
		public required Include_DocumentCategory Include_DocumentCategory
		{
			protected get;
			init;
		}

		public required DocumentCategoryListApiCache Cache
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategoryJson Input, QueryExtractorInputContext InputContext)
		{
			// A record without an id throws rather than being skipped, even when the include
			// option is off.
			string id = Input.Id ?? throw Ensure.Exception.NotFound("DocumentCategory");
			if (Include_DocumentCategory.IsEnabled())
			{
				Frame<DocumentCategoryPacket> frame = new();
				// Inactive categories are still emitted, marked Archived instead of dropped.
				frame.Original.Status = Input.Active ? PacketStatus.Active : PacketStatus.Archived;
				frame.Original.Id = id;
				frame.Original.Subject = Input.Title.Coalesce("");
				frame.Source.Content = Serialize(Input);

				yield return frame.Create();
			}
		}

		protected override IAsyncEnumerable<DocumentCategoryJson> GetItemsAsync(CancellationToken Token)
		{
			// The token is not passed on to the cache.
			return Cache;
		}
	}
}
