/*
 * Record linking a lead to another contact, with its relationship, notes, contact type and
 * plaintiff flag.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
#pragma warning disable CA1050
namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonRelatedContact : System.Text.Json.JsonRecord
{
	public string Relationship { get; init; }

	public string Notes { get; init; }

	public bool IsPlaintiff { get; init; }

	public string ContactType { get; init; }

	/// <summary>
	/// Typed as the bare JsonRecord&lt;long&gt; base, so only base-record members of the contact
	/// are reachable here.
	/// </summary>
	public System.Text.Json.JsonRecord<long> Contact { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Relationship);
}
