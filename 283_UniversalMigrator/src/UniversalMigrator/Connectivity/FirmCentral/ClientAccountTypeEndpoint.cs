/*
 * Lists client account types with one contacts-API request and yields each item of the collection
 * response in the order returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;

using UniversalMigrator.Connectivity.FirmCentral.Calendar;
using UniversalMigrator.Connectivity.FirmCentral.Calendar.Events;
using UniversalMigrator.Connectivity.FirmCentral.ClientAccountTypes;

namespace UniversalMigrator.Connectivity.FirmCentral {
  public class ClientAccountTypeEndpoint : Endpoint {
    public async IAsyncEnumerable<ClientAccountTypeJson> ListAsync(
      [EnumeratorCancellation]
      CancellationToken Token = default
    ) {
      var url = Strings.Client_AccountTypes;
      var response = await this.ApiClient.GetJsonFromContactsAsync<CollectionResponseJson<ClientAccountTypeJson>>( url, Token );
      // The collection response is enumerated directly, so its items stream out without being
      // copied into a list first.
      foreach( var item in response.EmptyIfNull() ) {
        yield return item;
      }
    }
  }
}
