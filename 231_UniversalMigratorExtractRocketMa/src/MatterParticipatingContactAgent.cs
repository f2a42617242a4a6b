/*
 * Turns each matter read from the cache into participating-entity frames that link the matter to
 * contacts or users. Share-invoice settings are grouped by contact, and each group becomes one
 * billing-recipient contact frame. Each related contact then becomes a user participant if the
 * Users lookup has a user for its contact id, or a contact participant if not. The two include
 * switches decide which of these frames are emitted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class MatterParticipatingContactAgent
	: Agent<
		MatterJson,
		Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required MatterApiCache Cache { protected get; init; }
	public required UserApiCache_ByContactId Users { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterJson Input,
		AgentContext InputContext)
	{
		var aggregateId = $"{Input.Id}";

		if (this.Include_MatterParticipatingContact.IsEnabled())
		{
			// Settings whose contact id is missing fall back to its default value, so they merge
			// into one group. Each group yields one frame whose content is the whole serialized
			// list.
			var shareInvoiceSettingsByContactId =
				Input.ShareInvoiceSettings
					.EmptyIfNull()
					.GroupBy(x => x.ContactId.GetValueOrDefault())
					.ToDictionary(x => x.Key, x => x.ToList());

			foreach (var (contactId, shareInvoiceSettings) in shareInvoiceSettingsByContactId)
			{
				var timeEntryId = $"{contactId}";

				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(aggregateId, timeEntryId),
						Matter = { Id = aggregateId },
						Participant =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = timeEntryId,
							Role = CustomFieldDefinitionPacketNames.BillingRecipient
						}
					},
					Source =
					{
						Content = Serialize(shareInvoiceSettings)
					}
				}.Create<MatterParticipatingEntityPacket>();
			}
		}

		foreach (var x in Input.RelatedContacts.EmptyIfNull())
		{
			// Unlike billing recipients, these frames use the related-contact entry's own id, not
			// the matter and contact pair.
			var participantAggregateId = $"{x.Id}";
			// A missing role is stored as Lang.Undefined rather than null.
			var roleId = x.Role ?? Lang.Undefined;
			var roleContent = Serialize(x);

			// Only the first user matched to the contact is used; with no match the entry is
			// emitted as a contact below.
			var user = this.Users.ByIds[x.ContactId].FirstOrDefault();

			if (user is not null)
			{
				if (this.Include_MatterParticipatingUser.IsEnabled())
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = participantAggregateId,
							Matter = { Id = aggregateId },
							Participant =
							{
								Type = MigrationDbContextTables.UserPacket,
								Id = $"{user.Id}",
								Role = roleId
							}
						},
						Source =
						{
							Content = roleContent
						}
					}.Create<MatterParticipatingEntityPacket>();
			}
			else
			{
				if (this.Include_MatterParticipatingContact.IsEnabled())
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = participantAggregateId,
							Matter = { Id = aggregateId },
							Participant =
							{
								Type = MigrationDbContextTables.ContactPacket,
								Id = $"{x.ContactId}",
								Role = roleId
							}
						},
						Source =
						{
							Content = roleContent
						}
					}.Create<MatterParticipatingEntityPacket>();
			}
		}
	}

	/// <summary>
	/// Matters are enumerated directly from the cache, which serves as the async item source.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
