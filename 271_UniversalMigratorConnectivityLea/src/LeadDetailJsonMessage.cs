/*
 * Record for one message on a lead: subject, body, sender, recipient, direction and sent flag,
 * plus optional creation and scheduled-send times.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
#pragma warning disable CA1050
namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonMessage : System.Text.Json.JsonRecord<long>
{
	public bool HasBeenSent { get; init; }

	public string Subject { get; init; }

	public string Body { get; init; }

	public System.Nullable<System.DateTimeOffset> CreatedOn { get; init; }

	/// <summary>
	/// Nullable, so a message without a scheduled send time holds null rather than a default date.
	/// </summary>
	public System.Nullable<System.DateTimeOffset> DueForSendingOn { get; init; }

	public bool IsInbound { get; init; }

	public string SendFrom { get; init; }

	public string SendTo { get; init; }

	/// <summary>
	/// Adds only Subject to the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);
}
