/*
 * Builds the URI of an item's security resource in a customer's library and then reads it, or
 * inserts a SecurityCommand into it, returning SecurityJson. The path joins private fragments with
 * the customer id, library and item id. The item type selects the document, folder or workspace
 * segment. The result goes through WorkOrWebUri with a null second argument. Both calls use
 * ApiClient.DefaultSender.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork {
  public partial class SecurityEndpoint : Endpoint {
    #region Methods
    /// <summary>
    /// Only Document, Email, Folder and Workspace are accepted here. Any other type, Matter and
    /// Security included, throws NotImplementedException before a request is made. Email shares the
    /// document path. For example, Folder with customer 5, library "L" and id "x" gives _prefix +
    /// "5" + _library + "L" + _folder + "x" + _postfix.
    /// </summary>
    public async Task<SecurityJson> GetAsync(long CustomerId, string Library, string Id
                                           , WsType Type, CancellationToken Token = default)
      => await GetJsonAsync<SecurityJson>(ApiClient.DefaultSender
                                        , WorkOrWebUri(Type switch {
                                            WsType.Document or WsType.Email => $"{_prefix}{CustomerId}{_library}{Library}{_document}{Id}{_postfix}"
                                          , WsType.Folder                   => $"{_prefix}{CustomerId}{_library}{Library}{_folder}{Id}{_postfix}"
                                          , WsType.Workspace                => $"{_prefix}{CustomerId}{_library}{Library}{_workspace}{Id}{_postfix}"
                                          , _ => throw new NotImplementedException()
                                          }, null)
                                        , Token).DefaultAwait();

    /// <summary>
    /// This accepts two more types than GetAsync, Matter and Security. The URI and Command are then
    /// both passed to InsertAsync.
    /// </summary>
    public async Task<SecurityJson> AddAsync(long CustomerId, string Library, string Id
                                           , WsType Type, SecurityCommand Command, CancellationToken Token = default)
      => await InsertAsync<SecurityJson>(ApiClient.DefaultSender
                                       , WorkOrWebUri(Type switch {
                                           WsType.Document or WsType.Email => $"{_prefix}{CustomerId}{_library}{Library}{_document}{Id}{_postfix}"
                                         , WsType.Folder                   => $"{_prefix}{CustomerId}{_library}{Library}{_folder}{Id}{_postfix}"
                                         , WsType.Workspace                => $"{_prefix}{CustomerId}{_library}{Library}{_workspace}{Id}{_postfix}"
                                           // A matter is set on its workspace, a document's security on the document.
                                         , WsType.Matter                   => $"{_prefix}{CustomerId}{_library}{Library}{_workspace}{Id}{_postfix}"
                                         , WsType.Security                 => $"{_prefix}{CustomerId}{_library}{Library}{_document}{Id}{_postfix}"
                                         , _ => throw new NotImplementedException()
                                         }, null)
                                       , Command, Token).DefaultAwait();
    #endregion
  }
}
