using System.Collections.Immutable;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Tallerel CalendarEntry API endpoint.</summary>
/// <seealso cref="UriPaths.Connectivity_Tallerel.CalendarEntry"/>
/// <seealso cref="EventJson"/>
/// <seealso cref="EventOwnerJson"/>
/// <seealso cref="EventAndOwnerJson"/>
/// <seealso cref="AppointmentOccurrence"/>
public class CalendarEntryEndpoint : Endpoint {
  /// <summary>Gets the specified CalendarEntry record.</summary>
  /// <param name="CalendarEventId">CalendarEvent ID.</param>
  /// <param name="Token">Cancellation token.</param>
  public Task<EventJson?> GetAsync(string CalendarEventId, CancellationToken Token = default)
    => GetDataItemAsync<EventJson>(UriPaths.Connectivity_Tallerel.CalendarEntry + "/" + CalendarEventId, Token);

  /// <summary>
  /// This method retrieves all the CalendarEntries for a given time range. The CalendarEntryId is not returned with
  /// these results. Instead they return the EventUniqueId which should prevent duplicates appearing.
  /// </summary>
  /// <param name="UtcStartDate">Start of events to return.</param>
  /// <param name="UtcEndDate">End of events to return.</param>
  /// <param name="Token">Cancellation token.</param>
  /// <returns>Async sequence of <see cref="EventAndOwnerJson"/>.</returns>
  /// <seealso cref="UriPaths.Connectivity_Tallerel.CalendarEntry"/>
  public async IAsyncEnumerable<EventAndOwnerJson> ListAsync(DateTime UtcStartDate,
                                                             DateTime UtcEndDate,
                                                             [EnumeratorCancellation]
                                                             CancellationToken Token = default) {
    // Pages span at most 30 days; a wider range makes the server repeat entries, so keep this
    // small even though duplicates are filtered below.
    const int PAGE_DAYS = 30; // Server for some reason returns duplicates if we make the date-range larger
    var UniqOwners = new Dictionary<long, EventOwnerJson>();
    var UniqEvents = new HashSet<string>();
    var PageDays = PAGE_DAYS;

    // Both ends are truncated to midnight, so any time-of-day is dropped; if the start and end
    // fall on the same date the loop never runs and nothing is returned.
    var Start = UtcStartDate.Date;
    var Last = UtcEndDate.Date;

    var PageStart = Start;
    // Each page ends where the next begins, so the boundary day is requested twice; the uniqueness
    // set below absorbs the overlap. Example: a 70-day range yields pages of 30, 30 and 10 days.
    while (PageStart < Last) {
      var PageEnd = PageStart.AddDays(PageDays);
      if (PageEnd > Last) {
        PageEnd = Last;
      }

      var Events = await PageAsync(PageStart, PageEnd, Token).DefaultAwait();

      foreach (var Owner in Events) {
        if (!UniqOwners.TryGetValue(Owner.OwnerId, out var UniqOwner)) {
          // The first copy seen of each owner is kept with its events cleared, so every yielded
          // pair shares one owner instance without carrying a page's full event list.
          UniqOwner                     = Owner with {Events = ImmutableArray<EventJson>.Empty};
          UniqOwners[UniqOwner.OwnerId] = UniqOwner;
        }

        foreach (var Event in Owner.Events.EmptyIfNull()) {
          // Creator, unique id and calendar id together form the key; a missing id counts as
          // empty, so two events lacking both ids match whenever their creator does.
          var Uniq = new[] {
            $"{Event.CreatorId}", Event.EventUniqueId ?? string.Empty, Event.CalendarEventId ?? string.Empty
          }.JoinSeparator(1);
          // The set lives for the whole enumeration, so an event repeated in any later page is
          // yielded only once.
          if (UniqEvents.Add(Uniq)) yield return new EventAndOwnerJson(UniqOwner, Event);
        }
      }

      PageStart = PageEnd;
    }
  }

  /// <summary>
  /// This method retrieves a page of CalendarEntries for a given time range.
  /// The CalendarEntryId is not returned with these results. Instead they return the EventUniqueId which should prevent
  /// duplicates appearing.
  /// </summary>
  /// <param name="UtcStartDate">Start of events to return.</param>
  /// <param name="UtcEndDate">End of events to return.</param>
  /// <param name="Token">Cancellation token.</param>
  /// <seealso cref="UriPaths.Connectivity_Tallerel.CalendarEntry"/>
  public Task<ImmutableArray<EventOwnerJson>> PageAsync(DateTime UtcStartDate, DateTime UtcEndDate,
                                                        CancellationToken Token = default) {
    // Only the date part is sent, as month-day-year; the time of day never reaches the server.
    var Start = UtcStartDate.ToString("MM-dd-yyyy");
    var End   = UtcEndDate.ToString("MM-dd-yyyy");

    var Uri = UriPaths.Connectivity_Tallerel.CalendarEntry + $"?utcStartDate={Start}&utcEndDate={End}&fetchAll=true";
    return GetDataListAsync<EventOwnerJson>(Uri, Token);
  }
}
