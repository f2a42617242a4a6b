/*
 * Reads contact summaries from the cache, queries the API for each contact's communications, and
 * turns each communication into packets: a text-message communication, phone-number participants
 * and user/contact entity participants. Four include settings decide which packets are emitted;
 * the communication and phone-number packets are off unless enabled. All packets from one
 * communication share its id, and each participant id is built from that id plus "user" or
 * "contact".
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw;
using UniversalMigrator.Storage;
using System.Threading;
using System.IO;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal class ContactCommunicationAgent : Agent<ContactSummaryJson, Include_Any>
{
	/// <summary>
	/// Each item issues an API query, so concurrency follows the web request limit.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
		=> AgentConcurrency.WebRequests;

	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }

	public required ContactSummaryApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ContactSummaryJson Header,
		QueryExtractorInputContext InputContext,
		AgentContext AgentContext
		)
	{
		await foreach (
			var item in AgentContext.ApiClient.Communication.GetQuery(
				Header.Id
				).DefaultAwait()
			)
		{
			// The same id is used for every packet from this item so they link to one
			// communication.
			var cid = AgentHelpers.GetCommunicationId(item.Id);

			if (Include_Communication.IsEnabled(
				Default: false
				)
				)
				{
					var status = AgentHelpers.GetPacketStatus(item);

					// A null MessageId throws here, which ends the enumeration for this contact.
					var f_communication = AgentHelpers.WithMeta<CommunicationPacket>(new() {
						Original = {
							Status = status,
							Id = cid,
							Kind = CommunicationPacketKind.TextMessage,
							Body = TextMember.FromHtmlOrText(item.Message),
							ConversationItemId = item.MessageId ?? throw new Exception("Not sure when this could be empty"),
						},
						Source = {
							Content = Serialize(item),
							View_Url = GetViewUrl(item)
						}
					}, item).Create();

					yield return f_communication;
				}

			// Here From is always labelled "user" and To "contact", whatever the communication's
			// mode.
			if (Include_CommunicationParticipatingPhoneNumber.IsEnabled(
				Default: false
				)
				)
			{
				// Generate two participants - who was sender and receiver
				foreach (var (recipient, proxystring, role) in new[] {
					("user", item.From, CommunicationParticipatingPacketRole.From),
					("contact", item.To, CommunicationParticipatingPacketRole.To),
				}
				)
				{
					var f_participant = new Frame<CommunicationParticipatingPhoneNumberPacket>() {
						Original = {
							Id = Frame.AggregateId(cid, recipient),
							Role = role,

							Communication = { Id = cid },
							Participant = {
								PhoneNumber = proxystring ?? throw new Exception("Not sure when this could be empty")
							}
						}
					}.Create();

					yield return f_participant;
				}
			}

			// Apply the appropriate logic to find participant
			var participant_userid = AgentHelpers.GetUserId(item.User?.Id);
			// The contact id comes from the conversation's id, and either id may be derived from
			// null.
			var participant_contactid = AgentHelpers.GetContactId(item.Conversation?.Id);

			// For example, Inbound gives the user To and the contact From; every other mode gives
			// the user From.
			var (senderrole, recipientrole) = item.Mode switch {
				CommunicationJsonMode.Inbound => (CommunicationParticipatingPacketRole.To, CommunicationParticipatingPacketRole.From),
				_ => (CommunicationParticipatingPacketRole.From, CommunicationParticipatingPacketRole.To)
			};

			foreach (var (recipient, packet, participantid, role) in new[] {
					("user", MigrationDbContextTables.UserPacket, participant_userid, senderrole),
					("contact", MigrationDbContextTables.ContactPacket, participant_contactid, recipientrole),
				}
				)
			{
				// A packet is emitted when either include setting lists this packet type as a
				// child.
				if (Include_CommunicationParticipatingContact.Includes_Child(packet) || Include_CommunicationParticipatingUser.Includes_Child(packet))
				{
					var f_participant = new Frame<CommunicationParticipatingEntityPacket>() {
						Original = {
							Id = Frame.AggregateId(cid, recipient),
							Role = role,

							Communication = { Id = cid },
							Participant = {
								Type = packet,
								Id = participantid
							}
						}
					}.Create();

					yield return f_participant;
				}
			}
		}

	}

	/// <summary>
	/// Items come straight from the cache as an async sequence.
	/// </summary>
	protected override IAsyncEnumerable<ContactSummaryJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
