/*
 * Builds the GraphQL requests that search attendees page by page and fetch one attendee by id, and
 * returns the unwrapped result objects. GetQuery wraps GetPageAsync in a LinearCursorWalker, which
 * supplies each page's size, cursor and cancellation token. Each page's variables are copied from
 * the caller's input with the page criteria replaced, so the caller's record is never altered. The
 * returned next token becomes the walker's next cursor. Both send methods go through
 * ApiClient.Graphql and return null when the response or its data is missing.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cvent;

public class ContactEndpoint : Endpoint<AttendeeJson>, ILinearQueryEndpoint<AttendeeJson>
{
    #region Attendee search

    const string AttendeeSearchOperationName = "searchAttendees";
    /// <summary>
    /// Search document: it declares only the $criteria variable, and the pagination block supplies
    /// the nextToken that drives GetQuery.
    /// </summary>
    const string AttendeeSearchQuery = """
query searchAttendees($criteria: AttendeeSearchCriteria) {
  searchAttendees(criteria: $criteria) {
    pagination {
      limit
      totalCount
      currentToken
      nextToken
      __typename
    }
    data {
      ...OnlineAttendeeDetails
    }
    __typename
  }
}
fragment OnlineAttendeeDetails on Attendee {
  id
  contactId
  firstName
  lastName
  pronouns
  title
  company
  email
  profilePicture
  prefix
  designation
  headline
  bio
  visibility
  virtual
  mobilePhone
  workPhone
  attendeeSegmentIds
  attendeeBundleIds
  address {
    country
    countryCode
    city
    region
    regionCode
    __typename
  }
  recommendation {
    reason
    order
    mutualInterests {
      id
      text
      __typename
    }
    introductionSent
    __typename
  }
  facebookUrl
  linkedInUrl
  twitterUrl
  websiteUrl
  professionalInterests {
    id
    text
    commonInterest
    __typename
  }
  guest
  canMeet
  confirmationNumber
  checkedIn
  player {
    id
    leaderboardOptOut
    totalScore
    rank
    progress {
      achievementId
      achievementName
      level
      totalPoints
      fractionCompleted
      stickerName
      goalProgress {
        goalId
        count
        points
        fractionCompleted
        __typename
      }
      __typename
    }
    __typename
  }
  admissionItem {
    id
    name
    code
    __typename
  }
  registrationPath {
    id
    name
    code
    __typename
  }
  registrationType {
    id
    name
    code
    __typename
  }
  allowPushNotifications
  allowAppointmentPushNotifications
  connectionStatus
  sharedContact
  __typename
}
""";

    /// <summary>
    /// Starts a walk with default variables and no criteria, so each page request falls back to
    /// AttendeeSearchCriteriaJsons.Default.
    /// </summary>
    public LinearCursorWalker<AttendeeJson> GetQuery() =>
        GetQuery(new AttendeeSearchVariablesJson());

    public LinearCursorWalker<AttendeeJson> GetQuery(AttendeeSearchVariablesJson Input)
    {
        var Result = new LinearCursorWalker<string, AttendeeJson>();
        // The walker's page size is taken from the caller's Limit, and stays null when no page
        // criteria were given.
        Result.PageSize = Input.Criteria?.PageCriteria?.Limit;
        Result.GetPageAsync = async x =>
        {
            // Starts from the caller's page criteria, or empty ones, and overrides Limit with the
            // walker's page size. The token is the walker's current cursor, or the caller's
            // starting token when the walker has none yet. For example, with a starting token
            // "t0", the first request uses "t0" and later requests use each returned nextToken.
            var PageCriteria = (Input.Criteria?.PageCriteria ?? new AttendeeSearchPageCriteriaJson()) with
            {
                Limit = x.PageSize,
                Token = x.Page ?? Input.Criteria?.PageCriteria?.Token,
            };

            // Without caller criteria, the search uses an empty term sorted by last name
            // ascending.
            var Criteria = (Input.Criteria ?? AttendeeSearchCriteriaJsons.Default()) with
            {
                PageCriteria = PageCriteria,
            };

            // The caller's HasGame, InterestsEnabled and FetchRecommendations flags are carried
            // into every page request unchanged.
            var Variables = Input with
            {
                Criteria = Criteria,
            };

            var Data = await GetPageAsync(Variables, x.Token).DefaultAwait();

            // The server's nextToken becomes the walker's cursor, and More is set from whether
            // that token passes IsNotBlank.
            var Next = Data?.Pagination?.NextToken;
            return new()
            {
                Values = Data?.Data,
                More = Next.IsNotBlank(),
                Next = Next,
            };
        };

        return Result;
    }

    public async Task<AttendeeSearchJson?> GetPageAsync(
        AttendeeSearchVariablesJson? Input = null,
        CancellationToken Token = default)
    {
        // A null input becomes a record with all three flags true and no criteria.
        Input ??= new();
        var Response = await ApiClient.Graphql.SendAsync<AttendeeSearchDataJson>(
            AttendeeSearchQuery,
            Input,
            AttendeeSearchOperationName,
            Token).DefaultAwait();

        // Unwraps the searchAttendees payload, giving null if the response or its data is absent.
        return Response?.Data?.SearchAttendees;
    }

    #endregion

    #region Get attendee

    const string GetAttendeeOperationName = "GetAttendeeOnline";
    /// <summary>
    /// Single-attendee document: it takes $attendeeId and $locale and selects the same attendee
    /// fields as the search.
    /// </summary>
    const string GetAttendeeQuery = """
query GetAttendeeOnline($attendeeId: ID, $locale: String) {
  getAttendee(attendeeId: $attendeeId, locale: $locale) {
    ...OnlineAttendeeDetails
  }
}
fragment OnlineAttendeeDetails on Attendee {
  id
  contactId
  firstName
  lastName
  pronouns
  title
  company
  email
  profilePicture
  prefix
  designation
  headline
  bio
  visibility
  virtual
  mobilePhone
  workPhone
  attendeeSegmentIds
  attendeeBundleIds
  address {
    country
    countryCode
    city
    region
    regionCode
    __typename
  }
  recommendation {
    reason
    order
    mutualInterests {
      id
      text
      __typename
    }
    introductionSent
    __typename
  }
  facebookUrl
  linkedInUrl
  twitterUrl
  websiteUrl
  professionalInterests {
    id
    text
    commonInterest
    __typename
  }
  guest
  canMeet
  confirmationNumber
  checkedIn
  player {
    id
    leaderboardOptOut
    totalScore
    rank
    progress {
      achievementId
      achievementName
      level
      totalPoints
      fractionCompleted
      stickerName
      goalProgress {
        goalId
        count
        points
        fractionCompleted
        __typename
      }
      __typename
    }
    __typename
  }
  admissionItem {
    id
    name
    code
    __typename
  }
  registrationPath {
    id
    name
    code
    __typename
  }
  registrationType {
    id
    name
    code
    __typename
  }
  allowPushNotifications
  allowAppointmentPushNotifications
  connectionStatus
  sharedContact
  __typename
}
""";
    const string OnlineAttendeeDetailsFragment = """
fragment OnlineAttendeeDetails on Attendee {
  id
  contactId
  firstName
  lastName
  pronouns
  title
  company
  email
  profilePicture
  prefix
  designation
  headline
  bio
  visibility
  virtual
  mobilePhone
  workPhone
  attendeeSegmentIds
  attendeeBundleIds
  address {
    country
    countryCode
    city
    region
    regionCode
    __typename
  }
  recommendation {
    reason
    order
    mutualInterests {
      id
      text
      __typename
    }
    introductionSent
    __typename
  }
  facebookUrl
  linkedInUrl
  twitterUrl
  websiteUrl
  professionalInterests {
    id
    text
    commonInterest
    __typename
  }
  guest
  canMeet
  confirmationNumber
  checkedIn
  player {
    id
    leaderboardOptOut
    totalScore
    rank
    progress {
      achievementId
      achievementName
      level
      totalPoints
      fractionCompleted
      stickerName
      goalProgress {
        goalId
        count
        points
        fractionCompleted
        __typename
      }
      __typename
    }
    __typename
  }
  admissionItem {
    id
    name
    code
    __typename
  }
  registrationPath {
    id
    name
    code
    __typename
  }
  registrationType {
    id
    name
    code
    __typename
  }
  allowPushNotifications
  allowAppointmentPushNotifications
  connectionStatus
  sharedContact
  __typename
}
""";

    public async Task<AttendeeJson?> GetAsync(
        GetAttendeeVariablesJson? Input = null,
        CancellationToken Token = default)
    {
        // A null input becomes the defaults: locale "en-US", all flags true, and no attendee id.
        Input ??= new();
        var Response = await ApiClient.Graphql.SendAsync<GetAttendeeDataJson>(
            GetAttendeeQuery,
            Input,
            GetAttendeeOperationName,
            Token).DefaultAwait();

        return Response?.Data?.GetAttendee;
    }

    /// <summary>
    /// Sends only the id; the locale and flags keep the defaults of GetAttendeeVariablesJson.
    /// </summary>
    public Task<AttendeeJson?> GetAsync(string AttendeeId, CancellationToken Token = default) =>
        GetAsync(new GetAttendeeVariablesJson { AttendeeId = AttendeeId }, Token);
    #endregion
}
