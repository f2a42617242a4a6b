using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>
/// An endpoint that handles all lead requests.
/// </summary>
public partial class LeadEndpoint : Endpoint<LeadSummaryJson>
{
	/// <summary>
	///   Gets a pager that retrieves all lead data belonging to the principal that is authenticated.
	/// </summary>
	/// <param name="MatterStage1Id">The first stage id given.</param>
	/// <returns>A <see cref="ConcurrentPageWalker{TRow}"/> that retrieves all <see cref="LeadSummaryJson"/>.</returns>
	/// <remarks>
	///   The data retrieved are immutable.
	///   Any changes made by the principal in LeadDocket will not be reflected in the data received until and unless this request is invoked again.
	/// </remarks>
	public ConcurrentPageWalker<LeadSummaryJson> GetQuery(long MatterStage1Id)
	{
		// Every field other than the stage keeps the defaults of LeadRequestJson, including its
		// sort, page and page size.
		LeadRequestJson Request = new LeadRequestJson
		{
			MatterStage1Id = MatterStage1Id
		};

		return GetQuery(Request);
	}

	/// <summary>
	///   Gets a pager that retrieves all <paramref name="Input"/>.
	/// </summary>
	/// <param name="Input">A <see cref="LeadRequestJson"/> containing the desired parameters.</param>
	/// <returns>A <see cref="ConcurrentPageWalker{TRow}"/> that retrieves all <see cref="LeadSummaryJson"/>.</returns>
	/// <remarks>The data retrieved are immutable. Any changes made by the principal in LeadDocket will not be reflected in the data received until and unless this request is invoked again.</remarks>
	public ConcurrentPageWalker<LeadSummaryJson> GetQuery(LeadRequestJson Input)
	{
		ConcurrentPageWalker<long, LeadSummaryJson> Result = new ConcurrentPageWalker<long, LeadSummaryJson>
		{
			PageSize = Input.PageSize,
			GetPageAsync = async x =>
			{
				// Each walker page index is an offset added to the request's own Page, so the walk
				// begins at Input.Page rather than at zero. With Page = 3, walker pages 0, 1 and 2
				// request pages 3, 4 and 5.
				LeadRequestJson ModifiedInput = Input with
				{
					Page = Input.Page + x.Page
				};

				// A null response becomes null Values instead of an exception, so the walker
				// itself decides what an empty or missing page means.
				RecordResponseJson<LeadSummaryJson>? Response = await GetPageAsync(ModifiedInput, x.Token).DefaultAwait();

				return new GetPageResponse<LeadSummaryJson>
				{
					Values = Response?.Records
				};
			}
		};

		return Result;
	}

	/// <summary>
	///   Gets a page of lead data given.
	/// </summary>
	/// <param name="Input">The parameters via query string.</param>
	/// <param name="Token">The cancellation token of the task.</param>
	/// <returns>A <see cref="LeadSummaryJson"/> </returns>
	public async Task<RecordResponseJson<LeadSummaryJson>?> GetPageAsync(LeadRequestJson Input, CancellationToken Token = default)
	{
		string Order;
		// Only Descending maps to DESC. Every other value, including any added later, falls back
		// to ASC.
		if (Input.Sort == LeadRequestJsonSort.Descending)
		{
			Order = "DESC";
		}
		else
		{
			Order = "ASC";
		}

		// The query carries sort, limit, stage and page. PageSize is used both as the API limit
		// here and as the walker's PageSize, so the two stay the same.
		string RequestUri = ApiClient.Shard.ApiHost.AbsoluteUri(LeadEndpoint.ApiName,
		[
			(RequestOrangeQuitar.SortKeyword, Order),
			(RequestOrangeQuitar.LimitKeyword, $"{Input.PageSize}"),
			(LeadEndpoint.MatterStage1KeyWord, $"{Input.MatterStage1Id}"),
			(RequestOrangeQuitar.PageKeyword, $"{Input.Page}")
		]);

		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(RequestUri);

		return await AcceptJsonAsync<RecordResponseJson<LeadSummaryJson>>(ApiClient.DefaultSender, Builder, Token).DefaultAwait();
	}

	/// <summary>
	///   Gets further details about a lead.
	/// </summary>
	/// <param name="Id">The id of the lead.</param>
	/// <param name="Token">The cancellation token of the task.</param>
	/// <returns>Further details about the lead <see cref="LeadDetailJson"/>.</returns>
	public async Task<LeadDetailJson?> GetAsync(long? Id, CancellationToken Token = default)
	{
		LeadDetailJson? Result = null;

		// A null id sends no request and yields null, so callers cannot tell a missing id apart
		// from an empty response.
		if (Id != null)
		{
			// The lead id is appended straight after the keyword to form the path, with no
			// separator added here.
			string ApiUri = $"{LeadSelectExpand.Keyword}{Id}";

			string RequestUri = ApiClient.Shard.ApiHost.AbsoluteUri(ApiUri, LeadSelectExpand.AllQueries);

			IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(RequestUri);

			Result = await AcceptJsonAsync<LeadDetailJson>(ApiClient.DefaultSender, Builder, Token).DefaultAwait();
		}

		return Result;
	}
}
