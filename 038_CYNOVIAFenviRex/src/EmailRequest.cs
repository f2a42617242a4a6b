/*
 * A request for writing an email. Every field is an Optional wrapper that starts as a new
 * instance. GetNextContent turns the fields into an ExpandoObject with camelCase keys that mirror
 * the EmailJson properties. Flag, AttachmentCount and EmailSize are Int64? here, although they are
 * non-nullable in EmailJson.
 */
using System;
using System.Dynamic;
using System.Text.Json;
// ReSharper disable UsePatternMatching

namespace CYNOVIA.FenviRex
{
	public class EmailRequest : RequestBase
	{
		/// <summary>
		/// Builds the content by chaining AddProperty, with each call returning the expando so the
		/// next key can be added. Each key string is fixed in the call, so renaming a C# property
		/// does not change its key. Direction uses the overload that takes a converter and turns
		/// the enum into a String through EmailDirectionConverter.ConvertFromValue.
		/// </summary>
		protected override object GetNextContent()
		{
			return new ExpandoObject().AddProperty<EmailDirection, String>(Direction, "direction", EmailDirectionConverter.ConvertFromValue, true)
			                          .AddProperty(Status, "status")
			                          .AddProperty(UniqueMessageId, "uniqueMessageId")
			                          .AddProperty(Subject, "subject")
			                          .AddProperty(BodyText, "bodyText")
			                          .AddProperty(BodyHtml, "bodyHtml")
			                          .AddProperty(ReadConfirmedTimestamp, "readConfirmedTimestamp")
			                          .AddProperty(DeliveryConfirmedTimestamp, "deliveryConfirmedTimestamp")
			                          .AddProperty(Priority, "priority")
			                          .AddProperty(Sensitivity, "sensitivity")
			                          .AddProperty(SentTimestamp, "sentTimestamp")
			                          .AddProperty(ReceivedTimestamp, "receivedTimestamp")
			                          .AddProperty(Flag, "flag")
			                          .AddProperty(AttachmentCount, "attachmentCount")
			                          .AddProperty(EmailSize, "emailSize")
			                          .AddProperty(Recipients, "recipients")
			                          .AddProperty(To, "to")
			                          .AddProperty(Cc, "cc")
			                          .AddProperty(Bcc, "bcc")
			                          .AddProperty(From, "from")
			                          .AddProperty(DeliveredTo, "deliveredTo")
			                          .AddProperty(ReplyTo, "replyTo")
			                          .AddProperty(ReadConfirmationTo, "readConfirmationTo")
			                          .AddProperty(DeliveryConfirmationTo, "deliveryConfirmationTo")
			                          .AddProperty(Size, "size");
		}
		
		/// <summary>
		/// Direction is the only field whose wrapped type is a non-nullable enum. Status is also
		/// non-nullable, but every other field wraps a nullable type.
		/// </summary>
		public Optional<EmailDirection> Direction { get; set; } = new();
		
		public Optional<EmailStatus> Status { get; set; } = new();
		
		public Optional<String?> UniqueMessageId { get; set; } = new();
		
		public Optional<String?> Subject { get; set; } = new();
		
		public Optional<String?> BodyText { get; set; } = new();
		
		public Optional<String?> BodyHtml { get; set; } = new();
		
		public Optional<DateTimeOffset?> ReadConfirmedTimestamp { get; set; } = new();
		
		public Optional<DateTimeOffset?> DeliveryConfirmedTimestamp { get; set; } = new();
		
		public Optional<String?> Priority { get; set; } = new();
		
		public Optional<String?> Sensitivity { get; set; } = new();
		
		public Optional<DateTimeOffset?> SentTimestamp { get; set; } = new();
		
		public Optional<DateTimeOffset?> ReceivedTimestamp { get; set; } = new();
		
		/// <summary>
		/// A value of 2 indicates "active" and a value of 1 indicates "complete"
		/// </summary>
		public Optional<Int64?> Flag { get; set; } = new();
		
		/// <summary>
		/// AttachmentCount is nullable here, so a request can carry null for a value that EmailJson
		/// always holds as a number.
		/// </summary>
		public Optional<Int64?> AttachmentCount { get; set; } = new();
		
		public Optional<Int64?> EmailSize { get; set; } = new();
		
		public Optional<String?> Recipients { get; set; } = new();
		
		public Optional<String?> To { get; set; } = new();
		
		public Optional<String?> Cc { get; set; } = new();
		
		public Optional<String?> Bcc { get; set; } = new();
		
		public Optional<String?> From { get; set; } = new();
		
		public Optional<String?> DeliveredTo { get; set; } = new();
		
		public Optional<String?> ReplyTo { get; set; } = new();
		
		public Optional<String?> ReadConfirmationTo { get; set; } = new();
		
		public Optional<String?> DeliveryConfirmationTo { get; set; } = new();
		
		/// <summary>
		/// Size is added last in GetNextContent. New fields are added to that chain as well as
		/// declared here.
		/// </summary>
		public Optional<Int64?> Size { get; set; } = new();
	}
}
