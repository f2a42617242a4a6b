/*
 * Defines the variable records sent with the attendee search and get-attendee GraphQL requests,
 * and the wrappers their responses are read into. Property defaults fill in whatever a caller
 * leaves unset.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Cvent;

#region Attendee search request

public record AttendeeSearchVariablesJson : JsonRecord
{
    /// <summary>
    /// Each of the three flags defaults to true, so a plain new record asks for every optional
    /// part.
    /// </summary>
    public bool HasGame { get; init; } = true;

    public bool InterestsEnabled { get; init; } = true;

    public bool FetchRecommendations { get; init; } = true;

    public AttendeeSearchCriteriaJson? Criteria { get; init; }
}

public record AttendeeSearchCriteriaJson : JsonRecord
{
    public string? Term { get; init; }

    public string? Sort { get; init; }

    /// <summary>
    /// Typed as object, so any shape the caller supplies is serialized as the filter.
    /// </summary>
    public object? Filter { get; init; }

    public AttendeeSearchPageCriteriaJson? PageCriteria { get; init; }
}

public static class AttendeeSearchCriteriaJsons
{
    /// <summary>
    /// Supplies a fresh default each call: an empty term and the sort value "LAST_NAME_ASC".
    /// </summary>
    public static AttendeeSearchCriteriaJson Default() => new()
    {
        Term = "",
        Sort = "LAST_NAME_ASC",
    };
}

public record AttendeeSearchPageCriteriaJson : JsonRecord
{
    /// <summary>
    /// Not nullable, so an unset limit is sent as 0.
    /// </summary>
    public int Limit { get; init; }

    public string? Token { get; init; }
}

#endregion

#region Attendee search response

public record AttendeeSearchDataJson : JsonRecord
{
    public AttendeeSearchJson? SearchAttendees { get; init; }
}

#endregion

#region Attendee request

public record GetAttendeeVariablesJson : JsonRecord
{
    public bool FetchRecommendations { get; init; } = true;

    public string? AttendeeId { get; init; }

    /// <summary>
    /// Defaults to "en-US" when no locale is set.
    /// </summary>
    public string? Locale { get; init; } = "en-US";

    public bool HasGame { get; init; } = true;

    public bool InterestsEnabled { get; init; } = true;
}

#endregion

#region Attendee response

public record GetAttendeeDataJson : JsonRecord
{
    public AttendeeJson? GetAttendee { get; init; }
}

#endregion
