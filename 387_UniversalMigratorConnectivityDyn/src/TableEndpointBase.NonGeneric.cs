/*
 * Builds request URIs for one named table and turns list, get and insert calls into calls on
 * abstract transport methods that subclasses implement. Listing adds $select, $filter, $orderby
 * and $top query parameters to the list URI. It then returns a cursor walker whose first request
 * uses that URI, while later requests use the next-page value taken from each response. Field
 * lists are fetched once per result type and cached. Each non-null item that is listed, fetched or
 * inserted passes through ApplyPostProcessing before it reaches the caller.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class TableEndpointBase : EndpointBase
{
	public string TableName { get; }

	/// <summary>
	/// Keyed by result type. On each miss the whole dictionary is replaced with a new one, so
	/// readers always see a complete snapshot.
	/// </summary>
	ImmutableDictionary<Type, string> GetFieldsStringAsyncCache { get; set; } = ImmutableDictionary<Type, string>.Empty;

	protected TableEndpointBase(string TableName)
		=> this.TableName = TableName;

	protected virtual string TableUri(string TableName)
		=> DataUri($"Tables/{TableName}");

	protected virtual string DataUri(string Suffix)
		=> AbsoluteUri($"/Data/{Suffix}");

	protected virtual string RootUri()
		=> TableUri(TableName);

	protected virtual string ListUri()
		=> RootUri();

	public virtual int ListPageSize()
		=> TableEndpointBases.PageSize_Default;

	protected virtual string InsertUri()
		=> RootUri();

	protected virtual string UpdateUri(string Id)
		=> ItemUri(Id);

	/// <summary>
	/// With TableName "Orders" and Id "42", this gives AbsoluteUri("/Data/Tables/Orders") followed
	/// by "('42')".
	/// </summary>
	protected virtual string ItemUri(string Id)
		=> $"{RootUri()}('{Id}')";

	protected abstract string AbsoluteUri(string Uri);

	protected abstract Task<DataListResponseJson<T>> GetPageAsync<T>(string Uri, long PageSize, CancellationToken Token);

	protected abstract Task<T> SelectItemAsync<T>(string Uri, CancellationToken Token);

	protected abstract Task<T> InsertItemAsync<T>(string Uri, object Content, CancellationToken Token);

	protected abstract Task<ImmutableArray<string>> GetFieldsAsync<T>();

	protected async Task<string> GetFieldsStringAsync<T>()
	{
		var Key = typeof(T);
		string? ret;
		if (!GetFieldsStringAsyncCache.TryGetValue(Key, out ret))
		{
			// GetFieldsAsync runs only on a cache miss, and its names are merged into one string
			// by FieldExtractorValues.
			ret = FieldExtractorValues.Create(await GetFieldsAsync<T>().DefaultAwait()).AsString;
			GetFieldsStringAsyncCache = GetFieldsStringAsyncCache.SetItem(Key, ret);
		}

		return ret;
	}

	/// <summary>
	/// This helper and the three below leave the URI unchanged when their value is blank or null.
	/// Otherwise they add one query parameter through UriBuilder.
	/// </summary>
	protected string WithFilter(string Uri, string? Filter)
	{
		var ret = Uri;
		if (Filter.IsNotBlank())
			ret = new UriBuilder(Uri).WithParameter("$filter", Filter!).ToString();

		return ret;
	}

	protected string WithOrderBy(string Uri, string? OrderBy)
	{
		var ret = Uri;
		if (OrderBy.IsNotBlank())
			ret = new UriBuilder(Uri).WithParameter("$orderby", OrderBy!).ToString();

		return ret;
	}

	protected string WithMaxItems(string Uri, int? Top)
	{
		var ret = Uri;
		// Only null is skipped, so a Top of 0 still adds $top=0.
		if (Top is { } St)
			ret = new UriBuilder(Uri).WithParameter("$top", $"{St}").ToString();

		return ret;
	}

	protected string WithFields(string Uri, string? Fields)
	{
		var ret = Uri;
		if (Fields.IsNotBlank())
			ret = new UriBuilder(Uri).WithParameter("$select", Fields!).ToString();

		return ret;
	}

	protected LinearCursorWalker<T> ListPagesInternalAsync<T>(string Uri, int PageSize)
	=> new LinearCursorWalker<T>()
	{
		PageSize = PageSize,
		GetPageAsync = async (Request) =>
		{
			// On the first page the composed URI is used. After that, Request.Page is the cursor
			// the walker supplies, and this lambda sets it from Page_Next.
			string GetUri = Request.PageIndex == 0 ? Uri : Request.Page;
			var ret = await GetPageAsync<T>(GetUri, Request.PageSize, Request.Token).DefaultAwait();

			return new GetCursorResponse<string, T>()
			{
				Values = [.. (ret?.Data).EmptyIfNull().Select(ApplyPostProcessing)],
				Next = ret?.Page_Next
			};
		}
	};

	/// <summary>
	/// For input 500 this yields ("Prefer", "dynamics.maxpagesize=500").
	/// </summary>
	protected (string, string) GetHeader_PageSize(long Input)
		=> ("Prefer", $"dynamics.maxpagesize={Input}");

	protected (string, string) GetHeader_IncludeAllAnnotations()
		=> ("Prefer", "odata.include-annotations=\"*\"");

	protected virtual T ApplyPostProcessing<T>(T Input)
		=> Input;

	public IAsyncEnumerable<T> ListAsync<T>(CancellationToken Token = default)
		=> ListAsync<T>(null, Token);

	public virtual async IAsyncEnumerable<T> ListAsync<T>(ListArgs? Args, [EnumeratorCancellation] CancellationToken Token = default)
	{
		var Walker = await GetCursorWalkerAsync<T>(Args, Token).DefaultAwait();
		var Items = Walker.AsItems(Token);
		await foreach (var i in Items.DefaultAwait())
			yield return i;
	}

	public Task<LinearCursorWalker<T>> GetCursorWalkerAsync<T>(CancellationToken Token)
		=> GetCursorWalkerAsync<T>(null, Token);

	public virtual async Task<LinearCursorWalker<T>> GetCursorWalkerAsync<T>(ListArgs? Args, CancellationToken Token)
	{
		Args ??= new();
		var Uri = ListUri();

		var Fields = default(string?);
		// Explicit Args.Fields are joined with commas and take precedence. A null or empty list
		// falls back to the cached field string for T.
		if (Fields.IsBlank() && Args.Fields is { } GetFields && GetFields.Any())
			Fields = GetFields.JoinComma();
		else
			Fields = await GetFieldsStringAsync<T>().DefaultAwait();

		// Each step wraps the previous result, so all four parameters end up on one URI.
		Uri = WithFields(Uri, Fields);
		Uri = WithFilter(Uri, Args.Where);
		Uri = WithOrderBy(Uri, Args.OrderBy);
		Uri = WithMaxItems(Uri, Args.MaxItems);

		// A PageSize in Args overrides the endpoint's default page size.
		var PageSize = Args.PageSize ?? ListPageSize();
		return ListPagesInternalAsync<T>(Uri, PageSize);
	}

	public virtual async Task<T?> GetAsync<T>(string Id, CancellationToken Token = default)
	{
		T? ret = default;
		// A blank Id returns default without sending any request.
		if (Id.IsNotBlank())
		{
			var Returned = await GetInternalAsync<T>(Id, Token).DefaultAwait();
			if (Returned is not null)
				ret = ApplyPostProcessing(Returned);
		}

		return ret;
	}

	protected virtual async Task<T> GetInternalAsync<T>(string Id, CancellationToken Token)
	{
		var Uri = ItemUri(Id);

		var Fields = await GetFieldsStringAsync<T>().DefaultAwait();
		Uri = WithFields(Uri, Fields);

		return await SelectItemAsync<T>(Uri, Token).DefaultAwait();
	}

	public async Task<T?> InsertAsync<T>(object Request, CancellationToken Token = default)
	{
		T? ret = default;
		var Returned = await InsertInternalAsync<T>(Request, Token).DefaultAwait();
		// A null insert response is returned as default and skips post-processing.
		if (Returned is not null)
			ret = ApplyPostProcessing(Returned);

		return ret;
	}

	protected virtual Task<T> InsertInternalAsync<T>(object Request, CancellationToken Token)
	{
		var Uri = InsertUri();

		return InsertItemAsync<T>(Uri, Request, Token);
	}
}
