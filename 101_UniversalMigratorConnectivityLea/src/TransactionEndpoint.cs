/*
 * Searches accounting transactions by term and by an optional date range sent in UTC, returning
 * the parsed JSON or null.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class TransactionEndpoint : Endpoint, ITransactionEndpoint
{
	public async Task<TransactionSearchResponseJson?> SearchAsync(String SearchTerm, DateTimeOffset? FromDate = default, DateTimeOffset? TillDate = default, CancellationToken Token = default)
	{
		var SearchText = SearchTerm;
		var WhenFrom = FromDate?.UtcDateTime;
		var WhenTill = TillDate?.UtcDateTime;

		// Dates use the format yyyy-MM-ddTHH:mm:ssZ, so 14:30 at +10:00 is sent as 04:30:00Z. A
		// null date formats as empty text.
		var Uri = this.AccountingUri($"EBS/Accounting/Transaction/Search?matterId=&searchTerm={SearchText}&whenFrom={WhenFrom:yyyy-MM-ddTHH:mm:ssZ}&whenTill={WhenTill:yyyy-MM-ddTHH:mm:ssZ}&_=");

		return await this.GetJsonAsync<TransactionSearchResponseJson>(Uri, Token);
	}
}
