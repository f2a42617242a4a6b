/*
 * Gets the current user's customer id and user id. IsOAuth decides whether they come from the api
 * customers/me reply (ApiJson) or the session customers/me reply (SessionJson). Either way a
 * UserJson comes back only when both ids are present.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork {
  public partial class UserEndpoint : Endpoint {
    #region Methods
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default) {
      UserJson? ret = null;

      if (IsOAuth()) {
        var api = await GetApiUserAsync(Token).DefaultAwait();

        // The patterns unwrap both values. A missing customer id, or a user id that is null or
        // blank, leaves ret null instead of throwing.
        if (api?.User?.Customer_Id is { } n &&
            api?.User?.Id is { } s && s.IsNotBlank()) {
          ret = new() { Customer_Id = n
                      , User_Id = s };
        }
      } else {
        var session = await GetSessionUserAsync(Token).DefaultAwait();

        if (session?.Customer_Id is { } n &&
            session?.User_Id is { } s && s.IsNotBlank()) {
          ret = new() { Customer_Id = n
                      , User_Id = s };
        }
      }

      return ret;
    }

    #region User
    private Task<ApiJson> GetApiUserAsync(CancellationToken Token) {
      // The relative path is made absolute with GetAbsoluteUri, not WorkOrWebUri.
      var _url = GetAbsoluteUri($"{_api}{_customers}{_me}", null);
      return GetItemAsync<ApiJson>(ApiClient.DefaultSender, _url, Token);
    }

    private Task<SessionJson> GetSessionUserAsync(CancellationToken Token) {
      var _url = GetAbsoluteUri($"{_session}{_customers}{_me}", null);
      return GetItemAsync<SessionJson>(ApiClient.DefaultSender, _url, Token);
    }
    #endregion
    #endregion
  }
}
