/*
 * Turns each cached document packet row into a physical folder packet frame, but only while the
 * physical-folder include is enabled. The parent comes from the card id, resolved through the
 * demoted-card cache, or else the matter id. The raw input row is serialized as the frame's source
 * content.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
	using LeapDesktop = UniversalMigrator.Connectivity.LeapDesktop;

	internal class LibraryFolderAgent : Agent<LeapDesktop.DocumentPacketGetJson, Include_Any>
	{
		public required Include_PhysicalFolder Include_PhysicalFolder { protected get; init; }
		public required Lookups.DocumentPacketGetQuery Cache { protected get; init; }
		public required Lookups.DemotedCardCache_ByCardId DemotedCards { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(LeapDesktop.DocumentPacketGetJson Input, QueryExtractorInputContext InputContext)
		{
			string DocumentPacketId = GetDocumentPacketId(Input.DocumentPacketId);
			// When the include is disabled this row yields nothing.
			if (Include_PhysicalFolder.IsEnabled())
			{
				string CardId = GetCardId(Input.CardId, DemotedCards);
				string MatterId = GetMatterId(Input.MatterId);
				// The card pair is listed before the matter pair, so the card is tried first for
				// the parent.
				var (Parent_PacketId, Parent_PacketType) = PolymorphicIds.FirstValidOrBlank([(CardId, MigrationDbContextTables.ContactPacket), (MatterId, MigrationDbContextTables.MatterPacket)]);
				// Any nonzero Deleted value marks the packet deleted; only zero counts as valid.
				PacketStatus Status = Input.Deleted == 0 ? PacketStatus.Valid : PacketStatus.Deleted;
				yield return new Frame<PhysicalFolderPacket>
				{
					Original =
					{
						Status = Status,
						Id = DocumentPacketId,
						DisplayOrder = Input.PacketNumberAuto,
						ReferenceCode = Input.PacketNumber.Coalesce(),
						Description = Input.Memo.Coalesce(),
						Location = Input.PacketLocation.Coalesce(),
						Parent = PolymorphicIds.From(Parent_PacketId, Parent_PacketType),
					},
					Source =
					{
						Content = Serialize(Input)
					}
				}.Create();
			}
		}
		/// <summary>
		/// The input rows are the cached packet query itself.
		/// </summary>
		protected override IAsyncEnumerable<LeapDesktop.DocumentPacketGetJson> GetItemsAsync(CancellationToken Token) => Cache;
	}
}
