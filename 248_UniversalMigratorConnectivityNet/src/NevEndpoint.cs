/*
 * Fetches document records from the remote API either by lists of ids or by cabinet search. Id
 * lists are cut into batches of 25 that run concurrently. A batch is retried in smaller batches
 * for ids that failed or came back missing. Searches walk result pages linked by skip tokens and
 * drop repeated EnvIds. SearchAsync searches for EnvIds only and then loads the full records
 * through the id path.
 */
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Web;
using System.Collections.Immutable;
using static UniversalMigrator.Connectivity.NetDocuments.StringConstants;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class NevEndpoint(
	ApiClient Client
): Endpoint(Client) {

	/// <summary>
	/// Field list sent as the select for full records, both in id batches and in NevSearchAsync.
	/// </summary>
	private static ImmutableArray<string> Select_Nev { get; } =
	[
		"docId",
		"docTypeGuid",
		"docTypeGuidText",
		"docTypeName",
		"profileName",
		"editVersion",
		"versionMajor",
		"versionMinor",
		"name",
		"description",
		"workSpaceId",
		"url",
		"cabinetID",
		"cabinetName",
		"envId",
		"envIdText",
		"isVersion",
		"status",
	];

	private static ImmutableArray<string> Select_NevBase { get; } = [];
	/// <summary>
	/// The property initializer runs before this body, so afterwards Select_NevBase holds only
	/// "envId", the one field IdSearchAsync asks for.
	/// </summary>
	static NevEndpoint() {
		Select_NevBase = Select_NevBase.Concat([
			"envId"
		]).ToImmutableArray();
	}

	private static int GetPageConcurrency() => 8;

	private static ImmutableArray<int> GetPageSizes { get; } = [25, 5, 1];
	/// <summary>
	/// Returns the largest of 25, 5 and 1 that is below ExclusiveMax, or 25 when none is given. For
	/// example, 25 gives 5, 3 gives 1, and 1 or less gives 0, which SafeGetPageAsync treats as the
	/// end.
	/// </summary>
	private static int GetPageSize(int? ExclusiveMax = default) {
		var MyMax = ExclusiveMax ?? int.MaxValue;
		return (from x in GetPageSizes where x < MyMax select x).FirstOrDefault();
	}
	private static int GetPageBufferSize() => 5;

	private static int SearchPageSize_Default() => 500;
	private static int SearchPageSize_Min() => 1;
	private static int SearchPageSize_Max() => 500;

	/// <summary>
	/// Each round sends the outstanding ids in chunks of PageSize. Ids that failed or were left out
	/// of a reply go to the next round at a smaller size. Example: a failing batch of 25 is sent
	/// again as five batches of 5; if 3 ids are still missing after that, the next size is 1.
	/// </summary>
	private async Task<ImmutableList<NevJson>> SafeGetPageAsync(IEnumerable<string> DocumentIds, CancellationToken Token) {
		var tret = new List<NevJson>();
		var Ids = ( DocumentIds).ToList();
		var Values = new List<string>(Ids);
		var PageSize = GetPageSize();
		// Ids is not changed after it is filled, so the loop ends once PageSize drops to 0, as it
		// does when nothing is left to retry.
		while (
			Ids.Any() &&
			PageSize > 0
		) {
			var Next = new List<string>();
			foreach (var Batch in Values.Chunk(PageSize)) {
				try {
					var Result = await GetPageAsync(Batch, Token).DefaultAwait();
					// A reply may match an id by either DocId or EnvId, so both are removed before
					// the remaining ids count as missing.
					if (Result.Length != Batch.Length) {
						//figure out what's wrong
						var MissingIds = Batch.ToHashSet(EnvIdComparers.StringComparer);
						foreach (var ResultValue in Result) {
							MissingIds.Remove(ResultValue.DocId);
							MissingIds.Remove(ResultValue.EnvId);
						}

						Next.AddRange(MissingIds);
					}

					// Partial replies are kept; only the missing ids are retried.
					tret.AddRange(Result);
				} catch (Exception Error) {
					// Any error, cancellation included, sends the whole batch to the next round.
					Error.Ignore();
					Next.AddRange(Batch);
				}
			}

			Values = Next;
			PageSize = GetPageSize(Math.Min(PageSize, Values.Count));
		}

		return [..tret,];
	}

    private async Task<ImmutableArray<NevJson>> GetPageAsync(IEnumerable<string> DocumentIds, CancellationToken Token) {
        var RequestUri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(CabinetsId);
        // Blank ids are dropped before sending, so the reply can be shorter than the batch, and
        // those ids are then treated as missing.
        var Ids = DocumentIds.WhereIsNotBlank().ToList();
        var CabinetId = NoCabinet;
        var Body = new Dictionary<string, object?>() {
            { "ids", Ids },
            { "select", Select_Nev },
            { "cabinetId", CabinetId },
        };
        // Keys with null values are left out of the JSON body rather than sent as null.
        foreach (var Value in Body.Where(x => x.Value == null).Select(x => x.Key).ToList()) {
            Body.Remove(Value);
        }
        var Request = ApiClient.AuthenticatedBuilder
            .HttpPost()
            .Uri(RequestUri)
            .JsonContent(Body)
            ;
        var Result = await ApiClient.AcceptJsonAsync<ImmutableArray<NevJson>?>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
        // A null response body is read as an empty page.
        return Result ?? [];
    }

	public IAsyncEnumerable<NevJson> GetAsync(IEnumerable<string> DocumentIds, Func<int>? Concurrency = default, [EnumeratorCancellation] CancellationToken Token = default) => GetAsync(DocumentIds.ToAsyncEnumerable(), Concurrency, Token);
	/// <summary>
	/// Concurrency is a delegate passed to ConvertAsync and defaults to 8. Chunks of 25 ids each go
	/// through SafeGetPageAsync, and the results are flattened into one stream.
	/// </summary>
	public IAsyncEnumerable<NevJson> GetAsync(IAsyncEnumerable<string> DocumentIds, Func<int>? Concurrency = default, [EnumeratorCancellation] CancellationToken Token = default) {
		Concurrency ??= GetPageConcurrency;
		var PageSize = GetPageSize();
		return DocumentIds.Chunk(PageSize).WithGracefulCancellation(Token).ConvertAsync(
			x => SafeGetPageAsync(x, Token),
			Proposed_Concurrency: Concurrency
		).SelectMany(x => x);
	}

	/// <summary>
	/// Works in two passes: the search returns only EnvIds, which are then loaded in full in
	/// batches.
	/// </summary>
	public IAsyncEnumerable<NevJson> SearchAsync(string CabinetId, SearchCondition Filter, long? PageSize = default, [EnumeratorCancellation] CancellationToken Token = default) {
		var NevIds = IdSearchAsync(CabinetId, Filter, PageSize, Token).Select(x => x.EnvId);
		return GetAsync(NevIds, Token: Token);
	}

	public IAsyncEnumerable<NevJson> NevSearchAsync(string CabinetId, SearchCondition Filter, long? PageSize = default, [EnumeratorCancellation] CancellationToken Token = default) => SearchAsync<NevJson>(CabinetId, Filter, PageSize, Select_Nev, Token);

	public IAsyncEnumerable<NevBaseJson> IdSearchAsync(string CabinetId, SearchCondition Filter, long? PageSize = default, [EnumeratorCancellation] CancellationToken Token = default) => SearchAsync<NevBaseJson>(CabinetId, Filter, PageSize, Select_NevBase, Token);

	private async IAsyncEnumerable<TJson> SearchAsync<TJson>(string CabinetId, SearchCondition Filter, long? PageSize, ImmutableArray<string> Fields, [EnumeratorCancellation] CancellationToken Token = default) where TJson : NevBaseJson {
		//track which envids we've already seen.
		var Seen = new HashSet<string>();
		await foreach (var Page in GetSearchPagesAsync<TJson>(CabinetId, Filter, PageSize, Fields, Token).Buffer(GetPageBufferSize()).WithCancellation(Token)) {
			foreach (var Value in Page.Results) {
				// Seen lasts for the whole enumeration, so an EnvId that already appeared on an
				// earlier page is skipped.
				if (!Seen.Add(Value.EnvId)) {
					//skip duplicates
					continue;
				}

				yield return Value;
			}
		}
	}

	//get the paged results in search
	private async IAsyncEnumerable<SearchResultPageJson<TJson>> GetSearchPagesAsync<TJson>(string CabinetId, SearchCondition Filter, long? PageSize, ImmutableArray<string> Fields, [EnumeratorCancellation] CancellationToken Token = default) where TJson : JsonBase {
		var Next =
			await GetSearchPageAsync<TJson>(CabinetId, Filter, PageSize, Fields, SkipToken: null!, Token).DefaultAwait();
		// The first page is requested without a skip token. Paging stops at a null page or at a
		// page whose skip token is blank.
		while (Next != null) {
			yield return Next;
			if (!Next.SkipToken.IsNotBlank()) {
				break;
			}
			Next = await GetSearchPageAsync<TJson>(CabinetId, Filter, PageSize, Fields, Next.SkipToken, Token).DefaultAwait();
		}
	}

	private Task<SearchResultPageJson<TJson>> GetSearchPageAsync<TJson>(string CabinetId, SearchCondition Filter, long? PageSize, ImmutableArray<string> Fields, string SkipToken, CancellationToken Token = default) where TJson : JsonBase {
		// Page size defaults to 500 and is clamped to 1..500, so 1000 becomes 500 and 0 becomes 1.
		var ActualPageSize = PageSize ?? SearchPageSize_Default();
		ActualPageSize = Math.Clamp(ActualPageSize, SearchPageSize_Min(), SearchPageSize_Max());
		const bool IncludeCount = true;
		var Includes = ( from x in new (bool, string)[] {
		                   new(IncludeCount, countTotal),
		                }
		                where x.Item1
		                select x.Item2
		).JoinComma();
		// Pairs with blank values are dropped, which leaves skip out on the first page. Values are
		// URL encoded and the pairs are joined with nl.
		var Query = ( from x in new (string, string)[] {
		                new(q,        Filter.GetSearchString()),
		                new(pageSize, $"{ActualPageSize}"),
		                new(profile,  Includes),
		                new(skip,     SkipToken),
		                new(@select,  Fields.JoinComma()),
		             }
		             where x.Item2.IsNotBlank()
		             select x.Item1 + "=" + HttpUtility.UrlEncode(x.Item2)
		).ToArray().Join(nl);
		// The query is appended to a path built from the constants and CabinetId.
		var RequestUri = ApiClient.Application.Shard.ApiHost.AbsoluteUri(SearchName + cabinet + CabinetId + search + Query);
		var Request = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(RequestUri)
			;
		return ApiClient.AcceptJsonAsync<SearchResultPageJson<TJson>>(ApiClient.DefaultSender, Request, Token);
	}
}
