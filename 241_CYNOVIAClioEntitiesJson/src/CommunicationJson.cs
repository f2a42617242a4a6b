using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using CYNOVIA.Clio.Entities.Json.Extensions;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// Communications include sent &amp; received emails, faxes, letters, phone logs, or any other communication you wish to track.
/// It is important to note that besides being the way a user can record email, fax, or phone communications, Communications are also used internally
/// by Clio&apos;s UI for a variety of things, such as storing imported email messages to be later viewed in Clio&apos;s UI email panel.
/// </summary>
public record CommunicationJson : JsonBase<long, CommunicationJson>, IHasExternalPropertyValues
{
	public IdReferenceJson<long, UserJson>? User { get; init; }
	public IdReferenceJson<long, MatterJson>? Matter { get; init; }

	/// <summary>
	/// If the type of this communication is &apos;Email&apos;, this is a reference to a Document that is the EML file for the email.
	/// </summary>
	public CommunicationJsonEmlFile? Communication_Eml_File { get; init; }

	/// <summary>
	/// The receivers of this Communication.
	/// </summary>
	public ImmutableArray<ContactOrUserJson>? Receivers { get; init; }

	/// <summary>
	/// The senders of this Communication.
	/// </summary>
	public ImmutableArray<ContactOrUserJson>? Senders { get; init; }
	public ImmutableArray<ExternalPropertyJson>? External_Properties { get; init; }
	public ImmutableArray<IdReferenceJson<long, DocumentJson>>? Documents { get; init; }
	public ImmutableArray<IdReferenceJson<long, ActivityJson>>? Time_Entries { get; init; }
	public ImmutableArray<NotificationEventSubscriber>? Notification_Event_Subscribers { get; init; }

	public string? Subject { get; init; }
	public string? Body { get; init; }
	/// <summary>
	/// Not nullable, so a payload without a type keeps the enum's default value rather than null.
	/// </summary>
	public CommunicationType Type { get; init; }
	public DateTimeOffset? Date { get; init; }
	public DateTimeOffset? Received_At { get; init; }

	/// <summary>
	/// The debug display shows the communication type and the subject after the base fields. The
	/// body and the participants are left out to keep it short.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		       .Type.Add(Type)
		       .Data.Add(Subject);
}

/// <summary>
/// Reference to the EML document of an email communication. It carries the document id next to the
/// inherited reference id.
/// </summary>
public record CommunicationJsonEmlFile : IdReferenceJson<long>
{
	public long? Document_Id { get; init; }
}
