/*
 * Turns one communication frame into a remote email message and returns the JSON that comes back.
 * Participants are read from three row sets in a fixed order: users, then external addresses, then
 * contacts. Each one goes through AddParticipant, and every call shares the IsIncoming flag, the
 * sender name and four address lists. Because of that shared state, the first participant to fill
 * the sender slot keeps it. The linked matter, the clamped date, the shortened texts and the
 * semicolon-joined lists then form one command, which is upserted under the item's result id.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static System.DateTimeOffsets;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class CommunicationAgent : Agent<CommunicationPacket, EmailMessageJson, Include_Communication>
{
	/// <summary>
	/// Sorts one participant into an address list by role. From and OnBehalfOf target the sender
	/// list, CC and BCC their own lists, and any other role goes to To.
	/// </summary>
	private static void AddParticipant(bool IsFirmParticipant, ref bool IsIncoming, ref string? FromName, List<string> FromAddress, List<string> ToAddress, List<string> CcAddress, List<string> BccAddress, string? Name, string? Email, CommunicationParticipatingPacketRole Role)
	{
		var roleList = Role switch
		{
			CommunicationParticipatingPacketRole.From => FromAddress,
			CommunicationParticipatingPacketRole.OnBehalfOf => FromAddress,
			CommunicationParticipatingPacketRole.CC => CcAddress,
			CommunicationParticipatingPacketRole.BCC => BccAddress,
			_ => ToAddress,
		};
		// Only one sender is kept. If the sender list already holds an address, or FromName is not
		// blank, a later From or OnBehalfOf participant is sent to To instead. For example, user A
		// (a@x) then external B, both From: A becomes the sender and b goes to To.
		if (roleList == FromAddress)
		{
			if ((FromAddress.Count > 0) || FromName.IsNotBlank())
			{
				roleList = ToAddress;
			}
		}
		// A blank email adds no address, but the participant can still claim the sender slot
		// through its name.
		if (Email.IsNotBlank()) roleList.Add(Email!);
		if (roleList == FromAddress) FromName = Name;
		// Only a firm participant (users pass true) who keeps the sender slot marks the message as
		// outgoing; otherwise IsIncoming stays true.
		if (IsFirmParticipant && (roleList == FromAddress)) IsIncoming = false;
	}

	public required EmailMessageStatusPicklistCache MessageStatusList { protected get; init; }
	public required CommunicationRelatedMatter_Rows CommunicationMatters { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
	public required CommunicationParticipatingContact_Rows Contacts { protected get; init; }
	public required CommunicationParticipatingUser_Rows Users { protected get; init; }
	public required CommunicationParticipatingEmail_Rows External { protected get; init; }
	public required Contact_Rows ContactData { protected get; init; }
	public required ContactEmailAddress_Rows ContactEmails { protected get; init; }
	public required User_Rows UserData { protected get; init; }

	protected override async Task<EmailMessageJson> InjectItemAsync(Frame<CommunicationPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		EmailMessageJson ret = default!;
		var ApiClient = ApiClients.BestOrAny(Input);
		// With no API client the default result is returned and nothing is sent.
		if (ApiClient is null) return ret;
		var RelatedToId = string.Empty;
		{
			// Only the first related-matter row is used; with none, RelatedToId stays an empty
			// string.
			var RelatedCommunication = CommunicationMatters.ByCommunication.SafeGetValue(Input.Id).FirstOrDefault()!;
			if (RelatedCommunication is not null)
			{
				RelatedToId = StorageAccess.GetOrThrow(RelatedCommunication, Matters, x => x.Final.RelatedTo.Id)!;
			}
		}
		var IsIncoming = true;
		string FromName = string.Empty;
		var FromAddress = new List<string>();
		var ToAddress = new List<string>();
		var CcAddress = new List<string>();
		var BccAddress = new List<string>();
		//User Participants
		foreach (var Participant in Users.ByCommunication.SafeGetValue(Input.Id))
		{

			// A user whose row is missing from UserData is skipped entirely.
			var ParticipantRow = UserData.ById.TryGetValue(Participant.Final.Participant.Id);
			if (ParticipantRow is not null)
			{
				var Name = ParticipantRow.Final.FullName_Computed();
				var Email = ParticipantRow.Final.Email!;
				AddParticipant(true, ref IsIncoming, ref FromName!, FromAddress, ToAddress, CcAddress, BccAddress, Name, Email, Participant.Final.Role);
			}
		}
		//External Participants
		foreach (var Participant in External.ByCommunication.SafeGetValue(Input.Id))
		{
			AddParticipant(false, ref IsIncoming, ref FromName!, FromAddress, ToAddress, CcAddress, BccAddress, Participant.Final.Participant.Name!, Participant.Final.Participant.Email, Participant.Final.Role);
		}
		//Contact Participants
		foreach (var Participant in Contacts.ByCommunication.SafeGetValue(Input.Id))
		{
			var ParticipantRow = ContactData.ById.TryGetValue(Participant.Final.Participant.Id);
			// The contact's first stored email value is parsed, and only the first address found
			// is used.
			var Email1 = ContactEmails.ByContact[Participant.Final.Participant.Id].FirstOrDefault()?.Final?.Value;
			var Name = string.Empty;
			var Email = string.Empty;
			if (ParticipantRow is not null)
			{
				Name = ParticipantRow.Final.FullName_Computed();
			}
			var Address = Email1.Parse().AsEmailAddresses().FirstOrDefault();
			if (Address is not null)
			{
				Email = Address.Address;
			}
			// A contact whose row is missing is skipped, even when an email address was found.
			if (ParticipantRow is not null)
			{
				AddParticipant(false, ref IsIncoming, ref FromName!, FromAddress, ToAddress, CcAddress, BccAddress, Name, Email, Participant.Final.Role);
			}
		}
		// A missing start date, or one at or before UnknownMin, is set to UnknownMin.
		DateTimeOffset RealMinDate = Input.Final.Date.From ?? UnknownMin;
		if (RealMinDate <= UnknownMin) RealMinDate = UnknownMin;
		var Subject = Input.Final.Subject_Computed();
		var TextBody = Input.Final.Body.Text;
		// Subject and plain-text body are passed through EllipsizeRight with limits of 2900 and
		// 29000.
		Subject = Subject.EllipsizeRight(2900);
		TextBody = TextBody.EllipsizeRight(29000);
		var RemoteCommand = new EmailMessageCommand()
		{
			RelatedToId = RelatedToId,
			Subject = Subject,
			TextBody = TextBody,
			HtmlBody = Input.Final.Body.Html,
			Incoming = IsIncoming,
			MessageDate = RealMinDate,
			FromName = FromName!,
			FromAddress = FromAddress.JoinSemicolon(),
			ToAddress = ToAddress.JoinSemicolon(),
			CcAddress = CcAddress.JoinSemicolon(),
			BccAddress = BccAddress.JoinSemicolon(),
			ThreadIdentifier = Input.Final.ConversationId,
			MessageIdentifier = Input.Final.ConversationItemId,
			Status = MessageStatusList.Item_Draft?.Value,
		};
		// The upsert is keyed on the frame's result id, so running it again targets the same
		// remote message.
		var RemoteJson = await ApiClient.EmailMessage.UpsertDynamicAsync(Input.Result.Id, RemoteCommand).DefaultAwait();
		ret = (RemoteJson);
		return ret;
	}
}
