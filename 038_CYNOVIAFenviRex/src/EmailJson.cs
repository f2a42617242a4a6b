/*
 * An immutable record for one email, in the JSON shape that System.Text.Json reads and writes. It
 * extends JsonBase with an Int64 key and EmailForeignKeysJson foreign keys. Its Equals,
 * GetHashCode and PrintMembers each start from the base record and then walk all of its own
 * properties in declaration order. Direction is the only property with a custom JSON converter.
 * ToString and the debugger display are built from PrintMembers and GetDebuggerDisplayBuilder.
 */
using System;
using System.Text.Json.Serialization;
using System.Text;
using System.Collections.Generic;

namespace CYNOVIA.FenviRex
{
	public record EmailJson : JsonBase<Int64, EmailForeignKeysJson>
	{
		/// <summary>
		/// Equality checks on records compare EqualityContract, so an EmailJson never equals a
		/// record of another type, even when every shared value matches.
		/// </summary>
		protected override Type EqualityContract => typeof(EmailJson);
		
		/// <summary>
		/// Direction is read and written through EmailDirectionConverter, not the serializer's own
		/// enum handling. EmailRequest converts the same field with
		/// EmailDirectionConverter.ConvertFromValue, so the two must stay in step.
		/// </summary>
		[JsonConverter(typeof(EmailDirectionConverter))]
		public EmailDirection Direction { get; init; }
		
		/// <summary>
		/// Status has no converter attribute, so unlike Direction it uses whatever enum handling
		/// the serializer options supply.
		/// </summary>
		public EmailStatus Status { get; init; }
		
		public String? UniqueMessageId { get; init; }
		
		public String? Subject { get; init; }
		
		public String? BodyText { get; init; }
		
		public String? BodyHtml { get; init; }
		
		public DateTimeOffset? ReadConfirmedTimestamp { get; init; }
		
		public DateTimeOffset? DeliveryConfirmedTimestamp { get; init; }
		
		public String? Priority { get; init; }
		
		public String? Sensitivity { get; init; }
		
		public DateTimeOffset? SentTimestamp { get; init; }
		
		public DateTimeOffset? ReceivedTimestamp { get; init; }
		
		/// <summary>
		/// A value of 2 indicates "active" and a value of 1 indicates "complete"
		/// </summary>
		public Int64 Flag { get; init; }
		
		/// <summary>
		/// AttachmentCount, EmailSize and Flag are non-nullable here, so they always hold a number,
		/// while the matching request fields are Int64?.
		/// </summary>
		public Int64 AttachmentCount { get; init; }
		
		public Int64 EmailSize { get; init; }
		
		public String? Recipients { get; init; }
		
		public String? To { get; init; }
		
		public String? Cc { get; init; }
		
		public String? Bcc { get; init; }
		
		public String? From { get; init; }
		
		public String? DeliveredTo { get; init; }
		
		public String? ReplyTo { get; init; }
		
		public String? ReadConfirmationTo { get; init; }
		
		public String? DeliveryConfirmationTo { get; init; }
		
		/// <summary>
		/// Size is nullable and kept separately from EmailSize. Both take part in equality and
		/// hashing.
		/// </summary>
		public Int64? Size { get; init; }
		
		/// <summary>
		/// Takes the builder after the base has filled it, then adds Subject to its Data, so the
		/// debugger shows the base details followed by the subject. A null Subject is passed on
		/// unchanged.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
		}
		
		/// <summary>
		/// Wraps the member text as "EmailJson { … }". The space before the closing brace is added
		/// only when PrintMembers returns true, which it always does here, so the output ends in "
		/// }".
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("EmailJson");
			stringBuilder.Append(" { ");
			if (PrintMembers(stringBuilder))
			{
				stringBuilder.Append(' ');
			}
			stringBuilder.Append('}');
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// Writes the base members first and adds a ", " separator only if the base wrote
		/// something. Null strings and null timestamps append nothing, so a null field shows as
		/// "Subject = " and looks the same as an empty string. Int64? Size.ToString() gives "" for
		/// null.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}
			builder.Append("Direction = ");
			builder.Append(Direction.ToString());
			builder.Append(", Status = ");
			builder.Append(Status.ToString());
			builder.Append(", UniqueMessageId = ");
			builder.Append(UniqueMessageId);
			builder.Append(", Subject = ");
			builder.Append(Subject);
			builder.Append(", BodyText = ");
			builder.Append(BodyText);
			builder.Append(", BodyHtml = ");
			builder.Append(BodyHtml);
			builder.Append(", ReadConfirmedTimestamp = ");
			builder.Append(ReadConfirmedTimestamp);
			builder.Append(", DeliveryConfirmedTimestamp = ");
			builder.Append(DeliveryConfirmedTimestamp);
			builder.Append(", Priority = ");
			builder.Append(Priority);
			builder.Append(", Sensitivity = ");
			builder.Append(Sensitivity);
			builder.Append(", SentTimestamp = ");
			builder.Append(SentTimestamp);
			builder.Append(", ReceivedTimestamp = ");
			builder.Append(ReceivedTimestamp);
			builder.Append(", Flag = ");
			builder.Append(Flag.ToString());
			builder.Append(", AttachmentCount = ");
			builder.Append(AttachmentCount.ToString());
			builder.Append(", EmailSize = ");
			builder.Append(EmailSize.ToString());
			builder.Append(", Recipients = ");
			builder.Append(Recipients);
			builder.Append(", To = ");
			builder.Append(To);
			builder.Append(", Cc = ");
			builder.Append(Cc);
			builder.Append(", Bcc = ");
			builder.Append(Bcc);
			builder.Append(", From = ");
			builder.Append(From);
			builder.Append(", DeliveredTo = ");
			builder.Append(DeliveredTo);
			builder.Append(", ReplyTo = ");
			builder.Append(ReplyTo);
			builder.Append(", ReadConfirmationTo = ");
			builder.Append(ReadConfirmationTo);
			builder.Append(", DeliveryConfirmationTo = ");
			builder.Append(DeliveryConfirmationTo);
			builder.Append(", Size = ");
			builder.Append(Size.ToString());
			return true;
		}
		
		/// <summary>
		/// Folds the base hash and then each property, in the same order and set as Equals, using h
		/// = h * -1521134295 + hash(field). For example, with two fields this is (b * -1521134295 +
		/// h1) * -1521134295 + h2. In the default unchecked context the multiplication wraps on
		/// overflow. A property added to Equals must also be added here.
		/// </summary>
		public override Int32 GetHashCode()
		{
			return ((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<EmailDirection>.Default.GetHashCode(Direction)) * -1521134295 + EqualityComparer<EmailStatus>.Default.GetHashCode(Status)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(UniqueMessageId)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(Subject)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(BodyText)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(BodyHtml)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(ReadConfirmedTimestamp)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(DeliveryConfirmedTimestamp)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(Priority)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(Sensitivity)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(SentTimestamp)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(ReceivedTimestamp)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(Flag)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(AttachmentCount)) * -1521134295 + EqualityComparer<Int64>.Default.GetHashCode(EmailSize)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(Recipients)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(To)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(Cc)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(Bcc)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(From)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(DeliveredTo)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(ReplyTo)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(ReadConfirmationTo)) * -1521134295 + EqualityComparer<String?>.Default.GetHashCode(DeliveryConfirmationTo)) * -1521134295 + EqualityComparer<Int64?>.Default.GetHashCode(Size);
		}
		
		/// <summary>
		/// The reference check returns true at once for the same instance. The members of other are
		/// read only after base.Equals returns true, so a null other has to be rejected there.
		/// Strings compare ordinally and case-sensitively, and DateTimeOffset values compare by UTC
		/// instant, so the same moment with different offsets counts as equal.
		/// </summary>
		public virtual bool Equals(EmailJson? other)
		{
			return (object)this == other || (base.Equals(other) && EqualityComparer<EmailDirection>.Default.Equals(Direction, other.Direction) && EqualityComparer<EmailStatus>.Default.Equals(Status, other.Status) && EqualityComparer<String?>.Default.Equals(UniqueMessageId, other.UniqueMessageId) && EqualityComparer<String?>.Default.Equals(Subject, other.Subject) && EqualityComparer<String?>.Default.Equals(BodyText, other.BodyText) && EqualityComparer<String?>.Default.Equals(BodyHtml, other.BodyHtml) && EqualityComparer<DateTimeOffset?>.Default.Equals(ReadConfirmedTimestamp, other.ReadConfirmedTimestamp) && EqualityComparer<DateTimeOffset?>.Default.Equals(DeliveryConfirmedTimestamp, other.DeliveryConfirmedTimestamp) && EqualityComparer<String?>.Default.Equals(Priority, other.Priority) && EqualityComparer<String?>.Default.Equals(Sensitivity, other.Sensitivity) && EqualityComparer<DateTimeOffset?>.Default.Equals(SentTimestamp, other.SentTimestamp) && EqualityComparer<DateTimeOffset?>.Default.Equals(ReceivedTimestamp, other.ReceivedTimestamp) && EqualityComparer<Int64>.Default.Equals(Flag, other.Flag) && EqualityComparer<Int64>.Default.Equals(AttachmentCount, other.AttachmentCount) && EqualityComparer<Int64>.Default.Equals(EmailSize, other.EmailSize) && EqualityComparer<String?>.Default.Equals(Recipients, other.Recipients) && EqualityComparer<String?>.Default.Equals(To, other.To) && EqualityComparer<String?>.Default.Equals(Cc, other.Cc) && EqualityComparer<String?>.Default.Equals(Bcc, other.Bcc) && EqualityComparer<String?>.Default.Equals(From, other.From) && EqualityComparer<String?>.Default.Equals(DeliveredTo, other.DeliveredTo) && EqualityComparer<String?>.Default.Equals(ReplyTo, other.ReplyTo) && EqualityComparer<String?>.Default.Equals(ReadConfirmationTo, other.ReadConfirmationTo) && EqualityComparer<String?>.Default.Equals(DeliveryConfirmationTo, other.DeliveryConfirmationTo) && EqualityComparer<Int64?>.Default.Equals(Size, other.Size));
		}
	}
}
