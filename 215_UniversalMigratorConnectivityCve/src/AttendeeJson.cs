/*
 * Holds one attendee deserialized from JSON by System.Text.Json, each init-only property bound to
 * the key named in its attribute, with nested objects such as answers, address and registration
 * details mapped to their own record types. Reference, nullable and array properties stay null
 * when their key is absent, while plain bool properties fall back to false. The debugger display
 * extends the base record's output with the company and the attendee's name.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cvent;

public record AttendeeJson() : JsonRecord<string>()
{
    [JsonPropertyName("contactId")]
    public string? ContactId { get; init; }
    [JsonPropertyName("firstName")]
    public string? FirstName { get; init; }
    [JsonPropertyName("lastName")]
    public string? LastName { get; init; }
    [JsonPropertyName("pronouns")]
    public string? Pronouns { get; init; }
    [JsonPropertyName("title")]
    public string? Title { get; init; }
    [JsonPropertyName("company")]
    public string? Company { get; init; }
    [JsonPropertyName("email")]
    public string? Email { get; init; }
    [JsonPropertyName("mobilePhone")]
    public string? MobilePhone { get; init; }
    [JsonPropertyName("workPhone")]
    public string? WorkPhone { get; init; }
    [JsonPropertyName("profilePicture")]
    public string? ProfilePicture { get; init; }
    [JsonPropertyName("prefix")]
    public string? Prefix { get; init; }
    [JsonPropertyName("designation")]
    public string? Designation { get; init; }
    [JsonPropertyName("headline")]
    public string? Headline { get; init; }
    [JsonPropertyName("bio")]
    public string? Bio { get; init; }
    [JsonPropertyName("visibility")]
    public string? Visibility { get; init; }
    /// <summary>
    /// Non-nullable, so a missing key yields false and a JSON null fails deserialization with a
    /// JsonException; the other plain bool properties below behave the same.
    /// </summary>
    [JsonPropertyName("virtual")]
    public bool Virtual { get; init; }
    [JsonPropertyName("recommendation")]
    public AttendeeRecommendationJson? Recommendation { get; init; }
    [JsonPropertyName("facebookUrl")]
    public string? FacebookUrl { get; init; }
    [JsonPropertyName("linkedInUrl")]
    public string? LinkedInUrl { get; init; }
    [JsonPropertyName("twitterUrl")]
    public string? TwitterUrl { get; init; }
    [JsonPropertyName("websiteUrl")]
    public string? WebsiteUrl { get; init; }
    [JsonPropertyName("address")]
    public AttendeeJsonAddress? Address { get; init; }
    [JsonPropertyName("professionalInterests")]
    public ImmutableArray<CurrentUserProfessionalInterestJson>? ProfessionalInterests { get; init; }
    [JsonPropertyName("guest")]
    public bool Guest { get; init; }
    [JsonPropertyName("canMeet")]
    public bool CanMeet { get; init; }
    [JsonPropertyName("confirmationNumber")]
    public string? ConfirmationNumber { get; init; }
    [JsonPropertyName("checkedIn")]
    public bool CheckedIn { get; init; }
    [JsonPropertyName("player")]
    public AttendeePlayerJson? Player { get; init; }
    [JsonPropertyName("admissionItem")]
    public AttendeeNamedObjectJson? AdmissionItem { get; init; }
    [JsonPropertyName("registrationPath")]
    public AttendeeNamedObjectJson? RegistrationPath { get; init; }
    [JsonPropertyName("registrationType")]
    public AttendeeNamedObjectJson? RegistrationType { get; init; }
    [JsonPropertyName("allowPushNotifications")]
    public bool AllowPushNotifications { get; init; }
    [JsonPropertyName("allowAppointmentPushNotifications")]
    public bool AllowAppointmentPushNotifications { get; init; }
    [JsonPropertyName("connectionStatus")]
    public string? ConnectionStatus { get; init; }
    /// <summary>
    /// Nullable unlike the other flags, so an absent key stays distinguishable from an explicit
    /// false.
    /// </summary>
    [JsonPropertyName("sharedContact")]
    public bool? SharedContact { get; init; }
    [JsonPropertyName("answers")]
    public ImmutableArray<AttendeeAnswerJson>? Answers { get; init; }
    [JsonPropertyName("attendeeSegmentIds")]
    public ImmutableArray<string>? AttendeeSegmentIds { get; init; }
    [JsonPropertyName("attendeeBundleIds")]
    public ImmutableArray<string>? AttendeeBundleIds { get; init; }

    /// <summary>
    /// Base output first, then Company as data and both name parts as one postfix.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Company)
            .Postfix.Add(new[] { this.FirstName, this.LastName });
    }
}
