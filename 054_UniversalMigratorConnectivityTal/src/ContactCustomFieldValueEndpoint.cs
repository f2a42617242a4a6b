namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Contact's tab-based custom field value methods.</summary>
/// <seealso cref="UriPaths.Connectivity_Tallerel.ContactCustomFieldValues"/>
/// <seealso cref="ContactCustomFieldValuesJson"/>
public class ContactCustomFieldValueEndpoint : Endpoint {
  /// <summary>Retrieves the custom field values for the specified <paramref name="TabId" />.</summary>
  /// <param name="OrgId">Organization ID.</param>
  /// <param name="ContactId">Person ID (aka Contact ID).</param>
  /// <param name="TabId">Tab ID.</param>
  /// <param name="Token">Cancellation token.</param>
  public async Task<ContactCustomFieldValuesJson?> ListAsync(long? OrgId, long? ContactId, long? TabId,
                                                             CancellationToken Token = default) {
    ContactCustomFieldValuesJson? Rt = null;
    // All three ids are needed to build the path; if any is null no request is made and null is
    // returned, the same as when the server returns no item.
    if (OrgId != null && ContactId != null && TabId != null) {
      // The request is built from an absolute URI, unlike the other endpoints here, which pass a
      // relative path string.
      var Uri = ApiClient.Builder
                         .Uri(AbsoluteUri($"{UriPaths.Connectivity_Tallerel.ContactCustomFieldValues}/{OrgId}/{ContactId}/{TabId}"))
                         .HttpGet();
      Rt = await GetDataItemAsync<ContactCustomFieldValuesJson>(Uri, Token).DefaultAwait();
    }

    return Rt;
  }
}
