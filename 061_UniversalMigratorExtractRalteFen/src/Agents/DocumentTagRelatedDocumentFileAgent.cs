/*
 * Maps each document tag link to a tag-related-entity packet that ties a lookup-code tag to a
 * document file. A packet is produced only when the tag-related flag is enabled, and the whole
 * input is serialized into the packet source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RalteFen.Agents
{
	internal class DocumentTagRelatedDocumentFileAgent : Agent<DocumentTagRelatedDocumentFile, Include_Any>
	{
		public required Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { protected get; init; }
		public required UserCache_ByUserName UserCache { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentTagRelatedDocumentFile Input, QueryExtractorInputContext InputContext)
		{
			var Packet_ID = GetDocumentTagRelatedDocumentFileId(Input.Id);
			if (FlagOptions.IsEnabled(Include_TagRelatedDocumentFile))
			{
				var Tag_ID = GetLookUpCodeId(Input.TagId);
				var RelatedTo_ID = GetDocumentFileId(Input.RelatedToId);
				var Packet = new Frame<TagRelatedEntityPacket>()
				{
					Original =
					{
						Id = Packet_ID,
						Tag = { Id = Tag_ID },
						RelatedTo = PolymorphicIds.From(RelatedTo_ID, MigrationDbContextTables.DocumentFilePacket)
					},
					Source = { Content = SerializeToString(Input) }
				};
				yield return Packet.CreateIfValid();
			}
		}
	}
}
