/*
 * Reads the firm behind the current credentials from the CasePeer API. GetCurrentFirmResponseAsync
 * builds an authenticated GET to the firm path and parses the JSON envelope. GetCurrentFirmAsync
 * awaits that call and unwraps its Data item. The firm record carries a required name, which is
 * also added to the debugger display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

// https://trial.casepeer.com/documentation/v3-apiary.apib#reference/firm/firm
public class FirmEndpoint : Endpoint<FirmJson>
{
  public async Task<FirmJson> GetCurrentFirmAsync(bool? ThrowOnException = null, CancellationToken Token = default)
  {
    FirmJson ret = default;

    try
    {
      var Response = await GetCurrentFirmResponseAsync(ThrowOnException, Token).DefaultAwait();

      // A null response leaves ret as default. Any exception raised while awaiting is caught below
      // and ignored, so callers get a default result rather than an error, whatever
      // ThrowOnException holds.
      ret = Response?.Data;
    }
    catch (Exception ex) { ex.Ignore(); }

    return ret;
  }

  public Task<ItemResponseJson<FirmJson>> GetCurrentFirmResponseAsync(bool? ThrowOnException = null, CancellationToken Token = default)
  {
    var Uri = AbsoluteUri(EndpointFragments<FirmJson>.Value);

    var Request =
      this
        .ApiClient
          .AuthenticatedBuilder
            .HttpGet()
              .Uri(Uri);

    return this.AcceptJsonAsync<ItemResponseJson<FirmJson>>(this.ApiClient.DefaultSender, Request, Token);
  }
}

public record FirmJson : JsonBase<string, FirmJsonAttributes>
{
}

public record FirmJsonAttributes : JsonRecord
{
  public required string Name { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(Name)
    ;
}
