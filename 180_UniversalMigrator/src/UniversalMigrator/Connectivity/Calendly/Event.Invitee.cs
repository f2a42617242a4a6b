/*
 * Describes one invitee of a Calendly event as the System.Text.Json attributes map it: each
 * property binds to one snake_case key, and init-only setters let the deserializer fill it once.
 * Nested records hold the cancellation and policy parts, while keys with no fixed shape are typed
 * as object.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventJsonInvitee : JsonBase<long>
{
	[JsonPropertyName("email")]
	public string Email { get; init; }

	[JsonPropertyName("cancelled")]
	public bool Cancelled { get; init; }

	[JsonPropertyName("uuid")]
	public string Uuid { get; init; }

	[JsonPropertyName("name")]
	public string Name { get; init; }

	/// <summary>
	/// Nullable so that a missing or null key leaves null rather than a default ImmutableArray,
	/// whose members throw when used; check HasValue before reading.
	/// </summary>
	[JsonPropertyName("event_fields")]
	public ImmutableArray<EventJsonField>? Event_Fields { get; init; }

	[JsonPropertyName("cancellation")]
	public EventJsonCancellation Cancellation { get; init; }

	[JsonPropertyName("tracking_params")]
	public ImmutableArray<object>? Tracking_Params { get; init; }

	/// <summary>
	/// Kept as the raw JSON text, so no date parsing happens here.
	/// </summary>
	[JsonPropertyName("created_at")]
	public string Created_At { get; init; }

	/// <summary>
	/// Keys typed as object have no fixed shape here: System.Text.Json stores a present, non-null
	/// value as a JsonElement, so callers must inspect its ValueKind.
	/// </summary>
	[JsonPropertyName("invitee_scheduled_by")]
	public object Invitee_Scheduled_By { get; init; }

	[JsonPropertyName("scheduling_method")]
	public object Scheduling_Method { get; init; }

	[JsonPropertyName("policy")]
	public EventJsonPolicy Policy { get; init; }

	[JsonPropertyName("old_schedulable")]
	public object Old_Schedulable { get; init; }

	[JsonPropertyName("new_schedulable")]
	public object New_Schedulable { get; init; }

	[JsonPropertyName("has_captured_charge")]
	public bool Has_Captured_Charge { get; init; }

	[JsonPropertyName("charge")]
	public object Charge { get; init; }

	[JsonPropertyName("phone_number")]
	public object Phone_Number { get; init; }

	[JsonPropertyName("standard_timezone_title")]
	public string Standard_Timezone_Title { get; init; }

	[JsonPropertyName("email_follow_up_notification")]
	public object Email_Follow_Up_Notification { get; init; }

	[JsonPropertyName("consent_status")]
	public object Consent_Status { get; init; }

	[JsonPropertyName("confirmed")]
	public bool Confirmed { get; init; }

	[JsonPropertyName("no_show")]
	public bool No_Show { get; init; }

	[JsonPropertyName("form_builder_submission")]
	public object Form_Builder_Submission { get; init; }
}
