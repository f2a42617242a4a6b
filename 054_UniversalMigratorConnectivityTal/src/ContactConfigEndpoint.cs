namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>Configuration methods.</summary>
/// <seealso cref="UriPaths.Connectivity_Tallerel.ContactConfig"/>
/// <seealso cref="ContactConfigJson"/>
public class ContactConfigEndpoint : Endpoint {
  /// <summary>Retrieves contact configuration (e.g. custom fields/views/tabs).</summary>
  /// <param name="OrgId">Organization ID.</param>
  /// <param name="Token">Cancellation token.</param>
  public async Task<ContactConfigJson?> GetAsync(long OrgId, CancellationToken Token = default)
    => await GetDataItemAsync<ContactConfigJson>(@$"{UriPaths.Connectivity_Tallerel.ContactConfig}?orgId={OrgId}",
                                                 Token).DefaultAwait();
}
