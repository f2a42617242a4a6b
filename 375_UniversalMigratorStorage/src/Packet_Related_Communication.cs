/*
 * Holds communication packets, their kind names and role parsing, and the packets that link a
 * communication to files or other entities. It also contains a text builder that renders a
 * communication as readable text. Callers fill the builder's role buckets through Add or AddName,
 * reaching the right bucket by role with the indexer, and set Subject and Body. GenerateContent
 * then renders the parts chosen by a format record. The participant part is built from cloned
 * buckets, so the filtering done there never changes the builder's own lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.Json.Serialization;
using Framework.Invalid;

namespace UniversalMigrator.Storage;

#nullable disable

public class CommunicationPacket : Packet, ISubject, IKind<string>, IDateRange
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// Returns the body text together with a subject that may be derived when none is set.
	/// </summary>
	public (string Subject, string Body) GetSubjectAndBody()
	{
		// The body text is read first because the subject candidates below use it.
		var Body = this.Body.GetText();

		// Two candidate producers are passed: the packet's own computed subject, then a one-line
		// description of the body text.
		var Subject = this.Subject_Computed([
			x => x.Subject_Computed(),
			x => Body.GetOneLineDescription()]);

		return (
			Subject,
			Body);
	}

	public string ConversationId { get; set; } = Strings.Current.Empty();

	public string ConversationItemId { get; set; } = Strings.Current.Empty();

	public string Kind { get; set; } = Strings.Current.Empty();

	public DateRangeMember Date { get; set; } = new();

	public string Subject { get; set; } = Strings.Current.Empty();

	public TextMember Body { get; set; } = new();
}

public static class CommunicationPacketKind
{
	/// <summary>
	/// These are expression-bodied, so Strings.Current is read again on every access. The name
	/// classes with `{ get; } =` initializers capture their values once.
	/// </summary>
	public static string Unknown => Strings.Current.Communication_Kind_Unknown();

	public static string Chat => Strings.Current.Communication_Kind_Chat();

	public static string Email => Strings.Current.Communication_Kind_Email();

	public static string EmailPreview => Strings.Current.Communication_Kind_EmailPreview();

	public static string Fax => Strings.Current.Communication_Kind_Fax();

	public static string FaxPreview => Strings.Current.Communication_Kind_Fax();

	public static string PhoneCall => Strings.Current.Communication_Kind_PhoneCall();

	public static string PostalMail => Strings.Current.Communication_Kind_PostalMail();

	public static string TextMessage => Strings.Current.Communication_Kind_TextMessage();

	public static string VoiceMail => Strings.Current.Communication_Kind_VoiceMail();
}

public static class CommunicationParticipatingPacketRoles
{
	/// <summary>
	/// Checks run in a fixed order and the first match wins. If the text matches both the BCC and
	/// the CC strings, the result is BCC. A From or Sender match beats a To or Recipient match.
	/// With no match, the result is Default, or the enum's default value when Default is null.
	/// </summary>
	public static CommunicationParticipatingPacketRole Parse(string? Input, CommunicationParticipatingPacketRole? Default = null)
	{
		var Text = Input.Coalesce().AsText();

		var Output = Default ?? default;

		if (Text.Contains(Strings.Current.Communication_Participant_Role_BCC()))
			Output = CommunicationParticipatingPacketRole.BCC;
		else if (Text.Contains(Strings.Current.Communication_Participant_Role_CC()))
			Output = CommunicationParticipatingPacketRole.CC;
		else if (Text.Contains(Strings.Current.Communication_Participant_Role_From(), Strings.Current.Communication_Participant_Role_Sender()))
			Output = CommunicationParticipatingPacketRole.From;
		else if (Text.Contains(Strings.Current.Communication_Participant_Role_To(), Strings.Current.Communication_Participant_Role_Recipient()))
			Output = CommunicationParticipatingPacketRole.To;
		else if (Text.Contains(Strings.Current.Communication_Participant_Role_Other()))
			Output = CommunicationParticipatingPacketRole.Other;

		return Output;
	}
}

public class CommunicationRelatedDocumentFilePacket : Packet
{
	/// <summary>
	/// Valid only when the base packet and both linked ids are valid.
	/// </summary>
	public override bool IsValid() => base.IsValid() && Communication.IsValid() && DocumentFile.IsValid();

	public CommunicationIdKind Communication { get; set; } = new();

	public DocumentFileIdKind DocumentFile { get; set; } = new();
}

public static class CommunicationRelatedDocumentFilePacketKind
{
	/// <summary>
	/// Unlike CommunicationPacketKind, these values are captured once, when the class is first
	/// used.
	/// </summary>
	public static string Email { get; } = Strings.Current.Communication_Kind_Email();

	public static string Attachment { get; } = Strings.Current.Communication_Document_Kind_Attachment();
}

public class CommunicationRelatedEntityPacket : Packet
{
	/// <summary>
	/// Valid only when the base packet, the communication id and the related-entity id are all
	/// valid.
	/// </summary>
	public override bool IsValid() => base.IsValid() && Communication.IsValid() && RelatedTo.IsValid();

	public CommunicationPacketId Communication { get; set; } = new();

	public PolymorphicId RelatedTo { get; set; } = new();
}

/// <summary>A utility class that will combine related communication into a text version that is formatted for viewing.</summary>
public class CommunicationTextBuilder : DisplayClass, ISubject, IDescription
{
	/// <summary>
	/// Maps a role to its bucket. Both Unknown and any value outside the listed cases fall into
	/// Other.
	/// </summary>
	public CommunicationTextBuilderParticipants this[CommunicationParticipatingPacketRole Role] => Role switch
	{
		CommunicationParticipatingPacketRole.Unknown => Other,
		CommunicationParticipatingPacketRole.From => From,
		CommunicationParticipatingPacketRole.To => To,
		CommunicationParticipatingPacketRole.CC => CC,
		CommunicationParticipatingPacketRole.BCC => BCC,
		CommunicationParticipatingPacketRole.OnBehalfOf => OnBehalfOf,
		CommunicationParticipatingPacketRole.Other => Other,
		_ => Other
	};

	/// <summary>
	/// Each bucket carries the header printed above its names, taken from the matching role string.
	/// </summary>
	public CommunicationTextBuilderParticipants From { get; private set; } = new() { Header = Strings.Current.Communication_Participant_Role_From() };

	public CommunicationTextBuilderParticipants To { get; private set; } = new() { Header = Strings.Current.Communication_Participant_Role_To() };

	public CommunicationTextBuilderParticipants CC { get; private set; } = new() { Header = Strings.Current.Communication_Participant_Role_CC() };

	public CommunicationTextBuilderParticipants BCC { get; private set; } = new() { Header = Strings.Current.Communication_Participant_Role_BCC() };

	public CommunicationTextBuilderParticipants OnBehalfOf { get; private set; } = new() { Header = Strings.Current.Communication_Participant_Role_OnBehalfOf() };

	public CommunicationTextBuilderParticipants Other { get; private set; } = new() { Header = Strings.Current.Communication_Participant_Role_Other() };

	public string Subject { get; set; } = Strings.Current.Empty();

	/// <summary>
	/// The explicit interface members forward to Subject and Body, so interface-based helpers read
	/// and write the same values.
	/// </summary>
	string ISubject.Subject { get => Subject; set => Subject = value; }

	public string Body { get; set; } = Strings.Current.Empty();

	string IDescription.Description { get => Body; set => Body = value; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject_Computed());

	/// <summary>
	/// Renders each non-empty bucket as a header line followed by its participants, one per line
	/// and indented by two spaces.
	/// </summary>
	private string Participants_Generate(CommunicationTextBuilderFormat Format)
	{
		var StringBuilder = new StringBuilder();

		// The buckets are cloned so that removing duplicates and filtering below only touches
		// copies. Clone copies the participant list.
		var Participants_From = From.Clone();
		var Participants_OnBehalfOf = OnBehalfOf.Clone();
		var Participants_To = To.Clone();
		var Participants_CC = CC.Clone();
		var Participants_BCC = BCC.Clone();
		var Participants_Other = Other.Clone();

		if (Format.Include_Participants_Duplicate == false)
		{
			// Distinct uses record equality, so two entries with the same Name and Email collapse
			// into one.
			Participants_From.Participants = Participants_From.Participants.Distinct().ToList();
			Participants_OnBehalfOf.Participants = Participants_OnBehalfOf.Participants.Distinct().ToList();
			Participants_To.Participants = Participants_To.Participants.Distinct().ToList();
			Participants_CC.Participants = Participants_CC.Participants.Distinct().ToList();
			Participants_BCC.Participants = Participants_BCC.Participants.Distinct().ToList();
			Participants_Other.Participants = Participants_Other.Participants.Distinct().ToList();
		}

		if (Format.Include_Participants_OnBehalfOf_In_From == false)
		{
			// Removes OnBehalfOf entries that also appear in From. The check runs against the
			// builder's own From list, not the de-duplicated copy.
			Participants_OnBehalfOf.Participants = Participants_OnBehalfOf.Participants.Where(x => From.Participants.Contains(x) == false).ToList();
		}

		// Sections print in the order From, OnBehalfOf, To, CC, BCC, Other, and empty buckets are
		// dropped first. For example, with one From entry and two CC entries, the output is the
		// From header and its line, a blank line, then the CC header and its two lines.
		foreach (var (_index, Member) in new[]
		{
			Participants_From,
			Participants_OnBehalfOf,
			Participants_To,
			Participants_CC,
			Participants_BCC,
			Participants_Other,
		}
		.Where(x => x.Participants.Count > 0)
		.ToLinkedList().WithIndexes())
		{
			// A blank line goes before every section except the first.
			if (_index > 0) StringBuilder.AppendLine();

			StringBuilder.AppendLine($"{Member.Header}{Strings.Current.CommunicationTextBuilder_Participants_Role_Header_Postfix()}");

			// Participants whose rendered string is blank are skipped, but their section header
			// has already been written.
			foreach (var Participant in Member.Participants.Select(x => x.GenerateString()).WhereIsNotBlank().ToLinkedList())
			{
				StringBuilder.AppendLine($"  {Participant}");
			}
		}

		return StringBuilder.ToString();
	}

	/// <summary>
	/// Builds the participants, subject and body parts in that order, each only if its flag is set.
	/// Blank parts are then dropped and the rest joined with line breaks. A null format means
	/// CommunicationTextBuilderFormats.Default.
	/// </summary>
	public string GenerateContent(CommunicationTextBuilderFormat? Format = null)
	{
		Format ??= CommunicationTextBuilderFormats.Default;

		var Output = new List<string>();

		if (Format.Include_Participants)
		{
			Output.Add(Participants_Generate(Format));
		}

		if (Format.Include_Subject)
		{
			// The computed flag picks between the derived subject and the raw Subject property.
			var Subject_Value = Format.Include_Subject_Computed
				? this.Subject_Computed()
				: this.Subject;

			Output.Add($"{Strings.Current.CommunicationTextBuilder_Subject_Header_Prefix()}{Subject_Value}");
		}

		if (Format.Include_Body)
		{
			// The computed flag picks between the derived description and the raw Body text.
			var Description = Format.Include_Body_Computed
				? this.Description_Computed()
				: this.Body;

			Output.Add(Description);
		}

		return Output.WhereIsNotBlank().JoinLine();
	}
}

public static class CommunicationTextBuilderFormats
{
	/// <summary>
	/// Renders everything, removes duplicate participants, drops OnBehalfOf entries already in
	/// From, and uses the computed subject and body.
	/// </summary>
	public static CommunicationTextBuilderFormat Default { get; } = new CommunicationTextBuilderFormat()
	{
		Include_Participants = true,
		Include_Participants_Duplicate = false,
		Include_Participants_OnBehalfOf_In_From = false,

		Include_Subject = true,
		Include_Subject_Computed = true,

		Include_Body = true,
		Include_Body_Computed = true,
	};

	/// <summary>
	/// `with` copies every Default setting and turns off only the subject line.
	/// </summary>
	public static CommunicationTextBuilderFormat NoSubject { get; } = Default with
	{
		Include_Subject = false
	};
}

/// <summary>Determines how a <see cref="CommunicationTextBuilder"/> will organize the final string output.</summary>
public record CommunicationTextBuilderFormat : DisplayRecord, IEquatable<CommunicationTextBuilderFormat>
{
	public bool Include_Participants { get; init; }

	/// <summary>
	/// When false, each role bucket is de-duplicated before rendering.
	/// </summary>
	public bool Include_Participants_Duplicate { get; init; }

	/// <summary>
	/// When false, OnBehalfOf entries that are also in From are left out.
	/// </summary>
	public bool Include_Participants_OnBehalfOf_In_From { get; init; }

	public bool Include_Subject { get; init; }

	public bool Include_Subject_Computed { get; init; }

	public bool Include_Body { get; init; }

	public bool Include_Body_Computed { get; init; }
}

public record CommunicationTextBuilderParticipant : DisplayRecord
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Email);
	public string Name { get; init; } = Strings.Current.Empty();

	public string Email { get; init; } = Strings.Current.Empty();
}

public static class CommunicationTextBuilderParticipantExtensions
{
	/// <summary>
	/// A participant counts as empty only when both Name and Email are blank. The bucket Add method
	/// skips such entries.
	/// </summary>
	public static bool IsEmpty(this CommunicationTextBuilderParticipant This) => This.Name.IsBlank() && This.Email.IsBlank();

	/// <summary>
	/// Trims both values and joins the non-blank ones. A single value is returned as is. Two values
	/// become the name, then the email wrapped in the prefix and postfix strings. None gives an
	/// empty string. With Blank_Name_Is_Email set and a blank name, a participant with email E
	/// renders as E, prefix, E, postfix.
	/// </summary>
	public static string GenerateString(this CommunicationTextBuilderParticipant This, bool Blank_Name_Is_Email = false)
	{
		var Output = Strings.Current.Empty();

		var Name = This.Name.Trim();
		var Email = This.Email.Trim();

		if (Blank_Name_Is_Email && Name.IsBlank())
			Name = Email;

		var Output_Values = new[] { Name, Email }.WhereIsNotBlank().ToList();

		if (Output_Values.Count == 1)
		{
			Output = Output_Values[0];
		}
		else if (Output_Values.Count == 2)
		{
			Output = $"{Output_Values[0]}{Strings.Current.Communication_Participant_EmailTextFormat_Prefix()}{Output_Values[1]}{Strings.Current.Communication_Participant_EmailTextFormat_Postfix()}";
		}

		return Output;
	}
}

public class CommunicationTextBuilderParticipants : DisplayClass
{
	public string Header { get; set; } = Strings.Current.Empty();

	public List<CommunicationTextBuilderParticipant> Participants { get; set; } = new();

	// Methods: Add

	public void Add(CommunicationTextBuilderParticipant? Participant)
	{
		// Null participants and empty participants are ignored, so buckets never gain blank
		// entries this way.
		if (Participant is not null)
		{
			var Item = Participant;

			if (Item.IsEmpty() == false)
			{
				Participants.Add(Item);
			}
		}
	}

	/// <summary>
	/// Swaps the arguments into Add(Email, Name) order and turns nulls into empty strings.
	/// </summary>
	public void AddName(string? Name = null, string? Email = null) => Add(Email ?? Strings.Current.Empty(), Name ?? Strings.Current.Empty());

	public void Add(string Email, string? Name = null)
	{
		var X = new CommunicationTextBuilderParticipant
		{
			Email = Email,
			Name = Name ?? Strings.Current.Empty(),
		};

		Add(X);
	}

	// Methods: Misc

	public CommunicationTextBuilderParticipants Clone() => new()
	{
		Header = Header,
		Participants = Participants.ToList(),
	};

	/// <summary>
	/// The debugger view shows the header with a participant count.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Header).Postfix.AddCount(Participants, Strings.Current.CommunicationTextBuilderParticipants_Debug_Postfix_Participants());
}
