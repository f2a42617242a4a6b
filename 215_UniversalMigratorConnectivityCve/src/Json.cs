using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cvent {
    /// <summary>
    /// Requested Event Features
    /// </summary>
    public record CurrentUserEventFeaturesJson : JsonRecord
    {
        /// <summary>If True, exhibitors are present</summary>
        [JsonPropertyName("exhibitorsPresent")] public bool ExhibitorsPresent { get; init; }

        /// <summary>If True, ads in the event are supported</summary>
        [JsonPropertyName("eventAds")] public bool EventAds { get; init; }

        /// <summary>If True, appointments are supported during this event</summary>
        [JsonPropertyName("myAppointments")] public bool MyAppointments { get; init; }

        /// <summary>If True, topic based networking is supported during this event</summary>
        [JsonPropertyName("topicBasedNetworking")] public bool TopicBasedNetworking { get; init; }
    }

    /// <summary>
    /// Carries no members of its own; everything it exposes comes from JsonRecord&lt;string&gt;,
    /// keyed by a string identifier, so the service's appointment-event payload is read only
    /// through the base shape.
    /// </summary>
    public record CurrentUserAppointmentEventJson : JsonRecord<string>
    {
    }

    /// <summary>
    /// Links to useful event-related resources.
    /// </summary>
    public record CurrentUserEventLinksJson : JsonRecord
    {
        /// <summary>URL to event surveys.</summary>
        [JsonPropertyName("surveys")] public string Surveys { get; init; }
    }

    /// <summary>
    /// Permissions associated with the current user.
    /// </summary>
    public record CurrentUserPermissionsJson : JsonRecord
    {
        /// <summary>Specific permissions relating to the roles of the current user.</summary>
        [JsonPropertyName("roles")] public CurrentUserRolesJson Roles { get; init; }
    }

    /// <summary>
    /// Specific permissions relating to the roles of the current user.
    /// </summary>
    public record CurrentUserRolesJson : JsonRecord
    {
        /// <summary>
        /// Whether the current user is participating in this event as
        /// a Booth Staff.
        /// </summary>
        [JsonPropertyName("boothStaff")] public bool BoothStaff { get; init; }
    }

    /// <summary>
    /// Admissions allowed and registration deadline for an event item.
    /// </summary>
    public record CurrentUserAdmissionItemJson : JsonRecord
    {
        /// <summary>Registration deadline for the event item.</summary>
        [JsonPropertyName("regDeadline")] public DateTimeOffset? RegDeadline { get; init; }

        /// <summary>if True, allows registration modification.</summary>
        [JsonPropertyName("allowRegistrationModification")] public bool AllowRegistrationModification { get; init; }
    }

    /// <summary>
    /// One of the current user's event consent answers.
    /// </summary>
    public record CurrentUserConsentQuestionJson : JsonRecord<string>
    {
        /// <summary>Title of consent section of the form.</summary>
        [JsonPropertyName("title")] public string Title { get; init; }

        /// <summary>Question that user must choose "Opt In" or "Opt Out" to.</summary>
        [JsonPropertyName("questionText")] public string QuestionText { get; init; }

        /// <summary>Text indicating user does NOT want attendee data shared.</summary>
        [JsonPropertyName("optOutText")] public string OptOutText { get; init; }

        /// <summary>Text indicating user DOES want attendee data shared.</summary>
        [JsonPropertyName("optInText")] public string OptInText { get; init; }

        /// <summary>Question identifier for the opt-out option.</summary>
        [JsonPropertyName("optOutId")] public string OptOutId { get; init; }

        /// <summary>Question identifier for the opt-in option.</summary>
        [JsonPropertyName("optInId")] public string OptInId { get; init; }

        /// <inheritdoc/>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) {
            // The base builder's display data comes first and the title is appended after it, so
            // the debugger shows the base summary followed by the consent section title; a null
            // Title is passed along unchanged.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Title);
        }
    }
    /// <summary>
    /// One of the current user's consent answers.
    /// </summary>
    public record CurrentUserConsentAnswerJson : JsonRecord
    {
        /// <summary>Valid values are OptOutId and OptInId.</summary>
        [JsonPropertyName("answerId")] public string AnswerId { get; init; }

        /// <summary>Indicates whether this user decided to opt in or opt out of having their information shared.</summary>
        [JsonPropertyName("choice")] public CurrentUserConsentChoiceJson Choice { get; init; }
    }

    /// <summary>
    /// User's chosen consent level.
    /// </summary>
    public record CurrentUserConsentChoiceJson : JsonRecord<string>
    {
    }

    /// <summary>
    /// Abstract response.
    /// </summary>
    public record ResponseJson : JsonRecord
    {
    }

    /// <summary>
    /// Record response
    /// </summary>
    public record RecordResponseJson : ResponseJson
    {
        /// <summary>
        /// Number of items returned in the data array. Client determines how many records on each page with itemsPerPage url parameter.
        /// </summary>
        [JsonPropertyName("itemsPerPage")] public long ItemsPerPage { get; init; }

        /// <summary>
        /// Page Number of the returned record set. Identifies where the user is in the record set. Client can request a specific page using the page URL parameter.
        /// </summary>
        [JsonPropertyName("page")] public long Page { get; init; }

        /// <summary>
        /// Total number of pages containing records.
        /// </summary>
        [JsonPropertyName("totalPages")] public long TotalPages { get; init; }

        /// <summary>
        /// Total number of records pulled. This will vary with each call, depending on which filters were used.
        /// </summary>
        [JsonPropertyName("totalRecordCount")] public long TotalRecordCount { get; init; }
    }
}
