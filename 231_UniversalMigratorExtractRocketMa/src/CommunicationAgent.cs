/*
 * Extracts chat communications for each matter report item from the cache. It lists each matter's
 * chats through the API under the shared HTTP concurrency limiter and skips activity entries. Each
 * remaining chat can yield up to three packets: a link to its matter, a sender participant link,
 * and the communication itself. Each packet is emitted only when its include option is enabled.
 * All three packets share the chat's id, with a null id becoming an empty string.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

class CommunicationAgent : Agent<MatterReportItem, Include_Any>
	{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required MatterReportItemApiCache Cache { protected get; init; }
	public required TimeZoneConfigurationApiCache TimeZone { protected get; init; }

	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.Fragile;

	protected override IAsyncEnumerable<MatterReportItem> GetItemsAsync (CancellationToken Token) => Cache;

	protected override async IAsyncEnumerable<object> ConvertItemAsync (MatterReportItem Input, AgentContext InputContext)
		{
		// The whole chat list for a matter is materialized inside one limited call before
		// filtering.
		var Chats = await Concurrent_Http_Requests.InvokeAsync(() => InputContext.ApiClient.Chat.ListChatAsync(Input.Matter_MatterLinkId).ToListAsync());

		foreach (var X in Chats.Where(x => !x.IsActivity))
			await foreach (var Z in ConvertItemAsync(X, Input, InputContext))
				yield return Z;
		}

	protected async IAsyncEnumerable<object> ConvertItemAsync (ChatJson Input, MatterReportItem Matter, AgentContext InputContext)
		{
		var Id = Input.Id ?? "";

		if (Include_CommunicationRelatedMatter.IsEnabled()) yield return
			new Frame<CommunicationRelatedEntityPacket>()
				{
				Original =
					{
					Id = Id,
					Communication = { Id = Id },
					RelatedTo = PolymorphicIds.From($"{Matter.Matter_MatterLinkId}", MigrationDbContextTables.MatterPacket),
					},
				}
				.Create();

		// Unlike the matter link above, this packet goes through CreateIfValid, so it can be
		// dropped when it does not validate.
		if (Include_CommunicationParticipatingUser.IsEnabled()) yield return
			new Frame<CommunicationParticipatingEntityPacket>()
				{
				Original =
					{
					Id = Id,
					Role = CommunicationParticipatingPacketRole.From,
					Communication = { Id = Id },
					Participant =
						{
						Type = MigrationDbContextTables.UserPacket,
						Id = $"{Input.FromUserId}",
						},
					},
				}
				.CreateIfValid();

		if (Include_Communication.IsEnabled())
			{
			// The date is converted once with the configured time zone and reused for both the
			// communication date and its creation time.
			var ChatDate = Input.Date.WithTimeZone(TimeZone.Value);

			yield return
				new Frame<CommunicationPacket>()
					{
					Original =
						{
						Id = Id,
						Kind = CommunicationPacketKind.Chat,
						Subject = Input.CustomCategory ?? "",
						Body = TextMember.FromText(Input.Message),

						Date = { From = ChatDate },
						Created = { At = ChatDate, By = PolymorphicIds.FromUser($"{Input.FromUserId}"), },
						},

					Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input), },
					}
					.CreateIfValid();
			}
		}
	}
