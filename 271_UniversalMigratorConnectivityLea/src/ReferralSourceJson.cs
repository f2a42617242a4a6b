/*
 * Maps one referral source read from JSON, with every field optional: missing strings stay null,
 * missing flags stay false and a missing priority stays null.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record ReferralSourceJson
	: JsonRecord<long>
{
	[JsonPropertyName("address1")]
	public String? Address1 { get; init; } = null;
	
	[JsonPropertyName("address2")]
	public String? Address2 { get; init; } = null;
	
	[JsonPropertyName("attn")]
	public String? Attn { get; init; } = null;
	
	[JsonPropertyName("city")]
	public String? City { get; init; } = null;
	
	[JsonPropertyName("state")]
	public String? State { get; init; } = null;
	
	[JsonPropertyName("zip")]
	public String? Zip { get; init; } = null;

	/// <summary>
	/// Incoming and Outgoing are separate flags, so a source can be marked as both, either or
	/// neither.
	/// </summary>
	[JsonPropertyName("incoming")]
	public Boolean Incoming { get; init; } = false;

	[JsonPropertyName("outgoing")]
	public Boolean Outgoing { get; init; } = false;
	
	[JsonPropertyName("code")]
	public String? Code { get; init; } = null;

	[JsonPropertyName("external_code")]
	public String? ExternalCode { get; init; } = null;

	[JsonPropertyName("name")]
	public String? Name { get; init; } = null;
	
	[JsonPropertyName("notes")]
	public String? Notes { get; init; } = null;

	[JsonPropertyName("phone_number")]
	public String? PhoneNumber { get; init; } = null;

	[JsonPropertyName("email")]
	public String? Email { get; init; } = null;

	/// <summary>
	/// Nullable so that an absent priority stays distinct from a priority of zero.
	/// </summary>
	[JsonPropertyName("priority")]
	public Int64? Priority { get; init; } = null;

	/// <summary>
	/// Adds the source's Name, which may be null, to the base debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name);
}
