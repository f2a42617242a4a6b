/*
 * Fetches a matter's expenses with one GET request that carries form-encoded filters and matter
 * headers. ListAsync streams the single page that GetPageAsync returns, passed through
 * EmptyIfNull, and yields nothing when the matter id is blank.
 */
using UniversalMigrator.Connectivity.FirmCentral.Expenses.MatterExpenses;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class ExpenseActivityEndpoint : Endpoint
{
  public async IAsyncEnumerable<MatterExpenseJson> ListAsync(string MatterId, CancellationToken Token = default)
  {
    if (MatterId.IsNotBlank())
    {
      // Only one page is requested, using the default filters, so billed expenses are included and
      // the other filters are sent empty. DistinctBy keeps the first entry for each Id.
      foreach (var current in (await GetPageAsync(MatterId).DefaultAwait()).EmptyIfNull().DistinctBy(x => x.Id))
      {
        yield return current;
      }
    }
  }

  public async Task<CollectionResponseJson<MatterExpenseJson>> GetPageAsync(string matterId,
    string MatterStatus = "", bool IncludeBilled = true, string UserId = "", string StartDate = "", string EndDate = "")
  {
    var matterHeaders = await ApiClient.CreateMatterHeadersAsync().DefaultAwait();

    var formContentDictionary = new Dictionary<string, string>
    {
      ["matter_uid"] = matterId,
      ["matter_status"] = MatterStatus,
      ["include_billed"] = IncludeBilled ? "1" : "0",
      ["user_id"] = UserId,
      ["start_date"] = StartDate,
      ["end_date"] = EndDate
    };

    var tmpUri = ApiClient.AbsoluteUri("serviceapi/biller/get-mater-expenses");

    var tmpRequestMessage = ApiClient.HttpRequestBuilder.HttpGet().Uri(tmpUri).FormContent(formContentDictionary)
      .MessageHeaders(matterHeaders);
    return await ApiClient.GetJsonAsync<CollectionResponseJson<MatterExpenseJson>>(tmpRequestMessage).DefaultAwait();
  }
}
