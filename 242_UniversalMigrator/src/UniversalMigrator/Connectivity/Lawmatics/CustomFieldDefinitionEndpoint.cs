/*
 * Serves custom field definitions under "custom_fields/definitions". Updates send PUT instead of
 * the base PATCH, with the same URL and parameters.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Lawmatics;

[SuppressMessage(
  "ReSharper",
  "RedundantExtendsListEntry",
  Justification = "Reference docs requires it"
)]
public class CustomFieldDefinitionEndpoint : Endpoint<CustomFieldDefinitionJson>
{
  protected override string UriFragment() => "custom_fields/definitions";

  /// <summary>
  /// UpsertResponseAsync calls this virtual method, so an upsert with a non-blank Id also uses PUT.
  /// </summary>
  public override Task<ResponseJson<TCustom>?> UpdateResponseAsync<TCustom>(
    string Id,
    object Request,
    CancellationToken Token = default
  )
  {
    string UriFragment = $"{this.UriFragment()}/{Id}";
    IDictionary<string, string> Parameters = this.DefaultParameters<TCustom>();
    string AbsoluteUri = this.ApiClient.Shard.Api.AbsoluteUri(UriFragment, Parameters);
    return this.ApiClient.PutAsync<ResponseJson<TCustom>>(AbsoluteUri, Request, Token);
  }
}
