using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

/// <summary>
/// The packet's members as the communication agents set them on the frame itself: each stands for
/// the member of the frame's original packet. The frame's own id is handed to the packet when the
/// frame is created.
/// </summary>
internal static class PartnerFrameMembers
{
	extension(Frame<CommunicationPacket> Frame)
	{
		public string Subject
		{
			get => Frame.Original.Subject;
			set => Frame.Original.Subject = value;
		}

		/// <summary>
		/// The conversation item id, as a text.
		/// </summary>
		public string ConversationItemId_string
		{
			get => Frame.Original.ConversationItemId;
			set => Frame.Original.ConversationItemId = value;
		}

		public DateRangeMember Date => Frame.Original.Date;
	}

	extension(Frame<CommunicationRelatedEntityPacket> Frame)
	{
		public CommunicationPacketId Communication => Frame.Original.Communication;

		public PolymorphicId RelatedTo
		{
			get => Frame.Original.RelatedTo;
			set => Frame.Original.RelatedTo = value;
		}
	}

	extension(Frame<CommunicationRelatedDocumentFilePacket> Frame)
	{
		public CommunicationIdKind Communication => Frame.Original.Communication;

		public DocumentFileIdKind DocumentFile => Frame.Original.DocumentFile;
	}

	extension(Frame<CommunicationParticipatingEmailAddressPacket> Frame)
	{
		/// <summary>
		/// The party's role, as the enumeration.
		/// </summary>
		public CommunicationParticipatingPacketRole Role_enum
		{
			get => Frame.Original.Role;
			set => Frame.Original.Role = value;
		}

		public CommunicationPacketId Communication => Frame.Original.Communication;

		public EmailParticipant Participant => Frame.Original.Participant;
	}
}

/// <summary>
/// The communication agent awaits its lookups, which the caches here give at once: awaiting one
/// gives its value.
/// </summary>
internal static class PartnerLookupAwaiters
{
	public static ValueTaskAwaiter<Legacy.Agenda?> GetAwaiter(this Legacy.Agenda? This) => ValueTask.FromResult(This).GetAwaiter();

	public static ValueTaskAwaiter<(string, string)> GetAwaiter(this (string, string) This) => ValueTask.FromResult(This).GetAwaiter();
}
