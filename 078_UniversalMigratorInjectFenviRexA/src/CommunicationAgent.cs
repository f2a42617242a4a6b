/*
 * Builds and posts one email record for each communication packet not yet injected, gathering its
 * participants from three row sets indexed by communication id: internal users, contacts and
 * external addresses. Each participant is added to the text builder under its role. The roles are
 * then merged into From, To, Cc and Bcc strings, and direction and status depend on whether a user
 * sent the message. The result is null when there is no default client or the packet already has a
 * result id.
 */
using CYNOVIA.FenviRex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;
internal class CommunicationAgent : Agent<CommunicationPacket, long, EmailJson, Include_Communication>
{
	public required User_Rows Users { protected get; init; }
	public required Contact_Rows Contacts { protected get; init; }
	public required CommunicationParticipatingUser_Rows UserParticipants { protected get; init; }
	public required CommunicationParticipatingContact_Rows ContactParticipants { protected get; init; }
	public required CommunicationParticipatingEmail_Rows ExternalParticipants { protected get; init; }
	protected override async Task<EmailJson> InjectItemAsync(Frame<CommunicationPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		EmailJson? value = null;
		ApiClient? ApiClient = ApiClients.DefaultClient;
		if (ApiClient is not null)
		{
			if (Input.Result.Id.IsBlank())
			{
				// Fallback address for participants whose own email is blank; contacts are always
				// given this address.
				string Default_Email = Aliases.Guard_Dr_Walter();
				// Outbound and Sent hold unless a user participant has the From role, which
				// switches them to Inbound and Read.
				EmailDirection Direction = EmailDirection.Outbound;
				EmailStatus Status = EmailStatus.Sent;

				var xBuilder = new CommunicationTextBuilder();
				foreach (var xUser in UserParticipants.ByCommunication.SafeGetValue(Input.Id))
				{
					var xInner = Users.ById.GetOrThrow(xUser.Final.Participant.Id, FrameExceptions.MissingUser);
					string Name = xInner.Final.FullName_Computed();
					// Coalesce takes the first non-blank entry, so the user's own email wins over
					// the fallback.
					string Address = new[] { xInner.Final.Email, Default_Email }.WhereIsNotBlank().Coalesce();
					xBuilder[xUser.Final.Role].Add(Address, Name);
					if (xUser.Final.Role == CommunicationParticipatingPacketRole.From)
					{
						Direction = EmailDirection.Inbound;
						Status = EmailStatus.Read;
					}
				}
				foreach (var xContact in ContactParticipants.ByCommunication.SafeGetValue(Input.Id))
				{
					var xInner = Contacts.ById.GetOrThrow(xContact.Final.Participant.Id, FrameExceptions.MissingContact).Final;
					string Name = xInner.FullName_Computed();
					string Address = new[] { Default_Email }.WhereIsNotBlank().Coalesce();
					xBuilder[xContact.Final.Role].Add(Address, Name);
				}
				foreach (var xParticipant in ExternalParticipants.ByCommunication.SafeGetValue(Input.Id))
				{
					string Name = xParticipant.Final.Participant.Name;
					string Address = new[] { xParticipant.Final.Participant.Email, Default_Email }.WhereIsNotBlank().Coalesce();
					xBuilder[xParticipant.Final.Role].Add(Address, Name);
				}

				// On-behalf-of participants join the From line and Other participants join Cc.
				// Each role group becomes one string, and the groups are joined with semicolons.
				var xFrom = new List<CommunicationTextBuilderParticipant>();
				xFrom.Add(xBuilder.From.Participants);
				xFrom.Add(xBuilder.OnBehalfOf.Participants);
				var xTo = new List<CommunicationTextBuilderParticipant>();
				xTo.Add(xBuilder.To.Participants);
				var xCc = new List<CommunicationTextBuilderParticipant>();
				xCc.Add(xBuilder.CC.Participants);
				xCc.Add(xBuilder.Other.Participants);
				var xBcc = new List<CommunicationTextBuilderParticipant>();
				xBcc.Add(xBuilder.BCC.Participants);

				// Sent and received timestamps both take the computed creation time, and the
				// conversation item id becomes the unique message id.
				var xJson = new EmailRequest()
				{
					From = xFrom.Select(x => x.GenerateString(true)).JoinSemicolon(),
					To = xTo.Select(x => x.GenerateString(true)).JoinSemicolon(),
					Cc = xCc.Select(x => x.GenerateString(true)).JoinSemicolon(),
					Bcc = xBcc.Select(x => x.GenerateString(true)).JoinSemicolon(),
					Direction = Direction,
					Status = Status,
					Subject = Input.Final.Subject_Computed(),
					UniqueMessageId = Input.Final.ConversationItemId,
					BodyHtml = Input.Final.Body.Html,
					BodyText = Input.Final.Body.Text,
					SentTimestamp = Input.Final.Created_At_Computed(),
					ReceivedTimestamp = Input.Final.Created_At_Computed(),
				};
				value = await ApiClient.Email.AddAsync(xJson).DefaultAwait();
			}
		}
		return value;
	}
}
