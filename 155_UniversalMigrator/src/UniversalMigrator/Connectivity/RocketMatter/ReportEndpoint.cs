/*
 * Runs report queries by posting a filter request to the report data URL and streaming the rows of
 * that single response back as an async sequence. Two wrappers build the filters, one for matter
 * rows and one for contact trust balances. The row records expose their link id through IHasId and
 * show it in their debugger display.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class ReportEndpoint : Endpoint
{
	public IAsyncEnumerable<MatterReportItem> MatterReportAsync(bool? ThrowOnException = default, CancellationToken Token = default)
	{
		// Uses a filter with none of its properties set.
		var Request = new GetReportRequest<MatterFilter>(new());
		return RunReportAsync<MatterReportItem>(Request, ThrowOnException, Token);
	}
	
	public IAsyncEnumerable<ContactTrustBalanceReportItem> ContactTrustBalanceReportAsync(bool? ThrowOnException = default, CancellationToken Token = default)
	{
		var Request = new GetReportRequest<ContactFilter>(new()
		{
			FieldNames = ["First Name / Company Name", "Trust Balance"],
			ListingFormat = "DetailFormat",
		});
		return RunReportAsync<ContactTrustBalanceReportItem>(Request, ThrowOnException, Token);
	}
	
	public async IAsyncEnumerable<TJson> RunReportAsync<TJson>(object Request, bool? ThrowOnException = default, CancellationToken Token = default)
	{
		string Url = Urls.ReportData;
		var ReportResponse = await ApiClient.SendResponseAsync<ReportResponse<TJson>>(
			HttpMethod.Post,		//	By
			Url, 					//	Url
			Request, 				//	Request
			ThrowOnException,		//	ThrowOnException
			Token);					//	Token
		//	Set up for iteration
		foreach (TJson Item in (ReportResponse?.Data).EmptyIfNull())
			yield return Item;
	}
}

public record MatterReportItem : DisplayRecord, IHasId<long>
{
	public long Matter_MatterLinkId { get; init; }
	public long Client_ContactLinkId { get; init; }
	
	/// <summary>
	/// Explicit implementation, so this Id is reachable only through the interface.
	/// </summary>
	long IHasId<long>.Id => Matter_MatterLinkId;
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Matter_MatterLinkId);
	}
}

public record ContactTrustBalanceReportItem : DisplayRecord, IHasId<long>
{
	[JsonPropertyName("First Name / Company Name_ContactLinkId")]
	public long Client_ContactLinkId { get; init; }
	
	[JsonPropertyName("Trust Balance_Currency")]
	public decimal TrustAccount_Balance { get; init; }
	
	long IHasId<long>.Id => Client_ContactLinkId;
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Client_ContactLinkId)
			.Data.Add(TrustAccount_Balance);
	}
}
