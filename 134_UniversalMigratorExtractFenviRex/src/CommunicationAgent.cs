/*
 * Converts each email record from the Cache query into a communication packet. It also produces
 * one participant packet for each mailbox parsed from the From, To, Cc and Bcc fields. Each of the
 * two outputs has its own include flag, so either can be produced without the other. Participant
 * packets point back to the communication through the email id. Their own ids are aggregated from
 * that id, the role and the mailbox position.
 */
using CYNOVIA.FenviRex;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class CommunicationAgent : Agent<EmailJson, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required EmailApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, QueryExtractorInputContext InputContext)
	{
		var conversationRootId = $"{Input.Id}";

		//check flags
		if (this.Include_Communication.IsEnabled())
		{
			yield return new Frame<CommunicationPacket>()
			{
				Original =
				{
					Status = (Input.Status != EmailStatus.Draft) ? PacketStatus.Active : PacketStatus.Archived,
					Id = conversationRootId,
					Kind = CommunicationPacketKind.Email,
					Subject = Input.Subject ?? String.Empty,
					Body = { Html = Input.BodyHtml ?? String.Empty, Text = Input.BodyText ?? String.Empty },
					ConversationItemId = Input.UniqueMessageId ?? String.Empty,
					Date = { From = new[] { Input.SentTimestamp, Input.ReceivedTimestamp }.WhereIsNotNull().Order().AsNullable().FirstOrDefault() },
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp },
				},
				Source = { Content = Serialize(Input) }
			}
			.CreateIfValid();
		}

		//check flags
		if (this.Include_CommunicationParticipatingEmailAddress.IsEnabled())
		{
			// The role pairs with its header, so the same address in To and Cc becomes two
			// participants with different roles.
			var participants = new[]
			{
				(Input.From, CommunicationParticipatingPacketRole.From),
				(Input.To, CommunicationParticipatingPacketRole.To),
				(Input.Cc, CommunicationParticipatingPacketRole.CC),
				(Input.Bcc, CommunicationParticipatingPacketRole.BCC),
			};

			foreach (var (addressesString, role) in participants)
			{
				var addressList = new List<InternetAddress>();
				// If parsing fails, the list stays empty, so that header adds no participants and
				// no exception escapes.
				if (InternetAddressList.TryParse(addressesString.Coalesce()!, out var addressList2))
				{
					addressList.AddRange(addressList2);
				}

				// Only MailboxAddress entries are kept, so group entries are skipped, and the
				// index is taken after that filtering.
				foreach (var (addressIndex, address) in addressList.OfType<MailboxAddress>().WithIndexes())
				{
					yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(conversationRootId, $"{role}", $"{addressIndex}"),
							Communication = { Id = conversationRootId },
							Role = role,
							Participant =
							{
								Email = address.Address ?? String.Empty,
								Name = address.Name ?? String.Empty
							}
						}
					}
					.Create();
				}
			}
		}
	}

    protected override IAsyncEnumerable<EmailJson> GetItemsAsync(CancellationToken Token) => Cache;
}
