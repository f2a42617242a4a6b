/*
 * Gives Frame<TPacket> properties that read and write the packet held in Frame.Original, so agents
 * can work on a frame with the packet's own member names. The generic blocks cover every Packet
 * and every CategoryPacket, and the other blocks add members for one packet type each. A property
 * with a setter writes straight through, so a value set on the frame is the value Original holds.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

/// <summary>
/// The packet's members as the timekeeper and first trust-transaction agents set them on the frame
/// itself: each stands for the member of the frame's original packet. The frame's own id is handed
/// to the packet when the frame is created.
/// </summary>
internal static class ValmeRaFrameMembers
{
	extension<TPacket>(Frame<TPacket> Frame) where TPacket : Packet, new()
	{
		public PacketStatus Status
		{
			get => Frame.Original.Status;
			set => Frame.Original.Status = value;
		}

		public string ReferenceCode
		{
			get => Frame.Original.ReferenceCode;
			set => Frame.Original.ReferenceCode = value;
		}

		// Created and Updated have no setter, so the frame cannot replace the AuditDateMember that
		// Original holds.
		public AuditDateMember Created => Frame.Original.Created;

		public AuditDateMember Updated => Frame.Original.Updated;
	}

	extension<TPacket>(Frame<TPacket> Frame) where TPacket : CategoryPacket, new()
	{
		public string Subject
		{
			get => Frame.Original.Subject;
			set => Frame.Original.Subject = value;
		}

		public string Description
		{
			get => Frame.Original.Description;
			set => Frame.Original.Description = value;
		}
	}

	extension(Frame<UserPacket> Frame)
	{
		public string FirstName
		{
			get => Frame.Original.FirstName;
			set => Frame.Original.FirstName = value;
		}

		public string LastName
		{
			get => Frame.Original.LastName;
			set => Frame.Original.LastName = value;
		}

		public string Email
		{
			get => Frame.Original.Email;
			set => Frame.Original.Email = value;
		}

		public string Title
		{
			get => Frame.Original.Title;
			set => Frame.Original.Title = value;
		}
	}

	extension(Frame<RateClassParticipatingEntityPacket> Frame)
	{
		public decimal HourlyRate
		{
			get => Frame.Original.HourlyRate;
			set => Frame.Original.HourlyRate = value;
		}

		// RateClass and Participant are read-only here, so HourlyRate is the only rate class
		// entity member that can be set through the frame.
		public RateClassPacketId RateClass => Frame.Original.RateClass;

		public PolymorphicIdKindRole Participant => Frame.Original.Participant;
	}

	extension(Frame<GlTransactionPacket> Frame)
	{
		public DateTimeOffset? Date
		{
			get => Frame.Original.Date;
			set => Frame.Original.Date = value;
		}
	}

	/// <summary>
	/// GlActivityPacket frames get their own Date beside the GlTransactionPacket one. The two
	/// blocks have different receivers, so the names do not clash.
	/// </summary>
	extension(Frame<GlActivityPacket> Frame)
	{
		public DateTimeOffset? Date
		{
			get => Frame.Original.Date;
			set => Frame.Original.Date = value;
		}

		public decimal Amount
		{
			get => Frame.Original.Amount;
			set => Frame.Original.Amount = value;
		}

		public PolymorphicId Parent
		{
			get => Frame.Original.Parent;
			set => Frame.Original.Parent = value;
		}

		public GlBankAccountPacketId GlBankAccount => Frame.Original.GlBankAccount;

		public GlCategoryPacketId GlCategory => Frame.Original.GlCategory;

		public GlTransactionPacketId GlTransaction => Frame.Original.GlTransaction;
	}
}
