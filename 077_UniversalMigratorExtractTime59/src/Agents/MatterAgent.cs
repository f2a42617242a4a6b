/*
 * Turns each cached matter record into up to two packets: a matter packet, and a participant join
 * that names the matter's user as its responsible attorney. Each output has its own include
 * switch, so one record can yield both packets, either one, or neither. Both packets use the
 * matter's Id string.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Persistence;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Storage;

using UniversalFS = UniversalMigrator.Common.Untilitties.UniversalFS;

namespace UniversalMigrator.Extract.Time59.Agents
{
	internal class MatterAgent
		: Agent<Matter, Include_Any>
	{
		public required Include_Matter Include_Matter
		{ protected get; init; }

		public required Include_MatterParticipatingUser Include_MatterParticipatingUser
		{ protected get; init; }

		public required MatterCsvCache Cache
		{ protected get; init; }

		/// <inheritdoc/>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			Matter Input
			, QueryExtractorInputContext InputContext
		)
		{
			var id = $"{Input.Id}";

			if (Include_Matter.IsEnabled() == true)
			{
				var matterPacket = new Frame<MatterPacket>()
				{
					Original =
					{
						Status = Input.IsActive == true ? PacketStatus.Active : PacketStatus.Closed,

						Id = id,
						Subject = Input.Subject,
						Description = Input.Description,
						ClientContact =
						{
							Id = $"{Input.ContactId}",
						},
					},

					Source =
					{
						Content = Serialize(Input),
					},
				}.Create();
				yield return matterPacket;
			}

			if (Include_MatterParticipatingUser.IsEnabled() == true)
			{
				// The join reuses the matter id as its own Id and as its Matter reference, which
				// ties it one-to-one to the matter. Unlike the matter packet, it sets no Source
				// content.
				var newJoin = new Frame<MatterParticipatingEntityPacket>()
				{
					Original =
					{
						// Should only produce one result per Matter.

						Id = id,
						Matter =
						{
							Id = id,
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = $"{Input.UserId}",
							Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
						},
					},
				}.Create();
				yield return newJoin;
			}
		}

		/// <summary>
		/// The cache itself is returned as the item stream.
		/// </summary>
		protected override IAsyncEnumerable<Matter> GetItemsAsync(
			CancellationToken Token
		) => Cache;

	}
}
