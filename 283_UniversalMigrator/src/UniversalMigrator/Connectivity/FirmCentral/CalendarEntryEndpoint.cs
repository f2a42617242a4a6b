/*
 * Reads calendar data from the FirmCentral API: user calendar filters come from a contacts
 * request, and scheduled events come from a GET request that carries its query as a JSON body plus
 * matter headers. ListAsync does not page; it makes one GetPageAsync call through
 * ApiClient.CalendarEntries and streams the events from that single response.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Connectivity.FirmCentral.Calendar;
using UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;

namespace UniversalMigrator.Connectivity.FirmCentral {
  public partial class CalendarEntryEndpoint : Endpoint {
    public async Task<ImmutableArray<CalendarEntryFilterJson>> GetFiltersAsync( CancellationToken Token = default ) {
      var response = await this.ApiClient.GetJsonFromContactsAsync<CalendarEntryFilterResponseJson>( Strings.UserFilters, Token );
      // A null response or a null UserFilters list both give an empty array rather than null.
      return response?.UserFilters ?? [];
    }
    public async IAsyncEnumerable<EventJson> ListAsync(
      string matterId = null,
      bool? OmitRecurrenceInstances = default,
      bool? HideOccurrences = default,
      ImmutableArray<string>? filters = default,
      DateTimeOffset? startDate = default,
      DateTimeOffset? endDate = default,
      [EnumeratorCancellation]
      CancellationToken Token = default
    ) {
      var response = await this.ApiClient.CalendarEntries.GetPageAsync(
        matterId: matterId, 
        OmitRecurrenceInstances: OmitRecurrenceInstances,
        HideOccurrences: HideOccurrences,
        filters: filters,
        startDate: startDate,
        endDate: endDate,
        Token: Token
      );
      // Grouping by Id keeps only the first event seen for each Id, so repeated Ids are yielded
      // once; GroupBy orders groups by first appearance, so the response order is kept.
      var events = response?.Events.EmptyIfNull().GroupBy( x => x.Id );
      // The grouping is null only when the response itself is null, in which case nothing is
      // yielded.
      if( events is not null ) {
        foreach( var group_ in events ) {
          var first = group_.First();
          yield return first;
        }
      }
    }
    public async Task<ResponseJson> GetPageAsync( 
      string       matterId = null,
      bool?        OmitRecurrenceInstances = default,
      bool?        HideOccurrences = default, 
      ImmutableArray<string>? filters = default,
      DateTimeOffset? startDate = default,
      DateTimeOffset? endDate = default,
      CancellationToken Token = default
    ) {
      var headers = await this.ApiClient.CreateMatterHeadersAsync(  );
      var now = DateTimeOffset.Now;
      var today = now.Date;
      // Without explicit dates the window is fixed to calendar years: if today falls in year Y, it
      // runs from 1 January of Y-1 to 31 December of Y+4.
      var _startDate = startDate ?? new DateTime( today.Year - 1, 1, 1 ); // 1 year before
      var _endDate = endDate ?? new DateTime( today.Year + 5, 1, 1 ).AddDays( -1 ); // 5 years in the future
      // Unset flags are sent as Constants.FALSE, set ones as bool.ToString ("True"/"False"), and a
      // null filter list is sent as an empty list.
      var parameters = new Dictionary<string, object>{
        [ Strings.Matter ] = matterId,
        [ Strings.OmitRecurrenceInstances ] = OmitRecurrenceInstances?.ToString() ?? Constants.FALSE,
        [ Strings.HideOccurrences ] = HideOccurrences?.ToString() ?? Constants.FALSE,
        [ Strings.Calendars ] = filters ?? [],
        [ Strings.StartDate ] = _startDate.ToString( Uri.FullDateFormat ),
        [ Strings.EndDate ] = _endDate.ToString( Uri.FullDateFormat )
      };
      var url = this.ApiClient.AbsoluteUri( Strings.CalendarEntriesScheduleEvents );
      // The parameters go in a JSON body on a GET request rather than in the query string.
      var request = this.ApiClient
        .HttpRequestBuilder
        .HttpGet()
        .Uri( url )
        .JsonContent( parameters )
        .MessageHeaders( headers );
      var response = await this.ApiClient.GetJsonAsync<ResponseJson>(
        Request: request,
        Token: Token
      );
      return response;
    }
  }
}
