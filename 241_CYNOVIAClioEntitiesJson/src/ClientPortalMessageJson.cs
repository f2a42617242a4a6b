/*
 * Holds one client portal message as an immutable record of nullable fields keyed by a long id,
 * and shows its body in the debugger display.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace CYNOVIA.Clio.Entities.Json;

public record ClientPortalMessageJson : JsonBase<long, ClientPortalMessageJson>
{
	public string? Action { get; init; }
	public string? Body { get; init; }
	public long? Client_Portal_Id { get; init; }
	public PolymorphicObjectJson? Sender { get; init; }
	public long? Resource_Id { get; init; }
	public string? Resource_Type { get; init; }
	public DateTimeOffset? Deleted_At { get; init; }

	/// <summary>
	/// The base builder runs first, and the body is then added to its Data section.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		       .Data.Add(Body);
}
