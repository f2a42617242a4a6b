/*
 * Immutable event record that nests records for the external location, event type, invitee,
 * cancellation and policy, plus optional guest emails, page members and times.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventJson : JsonBase<long>
{
	public string Uuid { get; init; }
	public string Name { get; init; }
	public bool Cancelled { get; init; }
	public string Location { get; init; }
	public EventJsonExternalLocation External_Location { get; init; }
	public EventJsonType Event_Type { get; init; }
	public EventJsonInvitee Invitee { get; init; }
	public ImmutableArray<string>? Event_Guest_Emails { get; init; }
	public ImmutableArray<EventJsonPageMember>? Page_Members { get; init; }
	public EventJsonCancellation Cancellation { get; init; }
	public EventJsonPolicy Policy { get; init; }
	public DateTimeOffset? Start_Time { get; init; }
	public DateTimeOffset? End_Time { get; init; }

	/// <summary>
	/// Adds Name to the data section and passes Cancelled as the deleted status, so a cancelled
	/// event is shown as deleted.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsDeleted(Cancelled);
}
