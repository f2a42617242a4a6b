// Stands in for Intuit.Ipp.QueryFilter.QueryService<T> (IppDotNetSdkForQuickBooksApiV3, not served): runs query-language
// text against the company's query resource (synchronously, as the SDK does) and reads the entities of T's name.
using System.Collections.ObjectModel;
using System.Text.Json;
using Intuit.Ipp.Core;
using Intuit.Ipp.Data;

namespace Intuit.Ipp.QueryFilter;

public enum QueryOperationType
{
	query,
	report,
}

public class QueryService<T>
{
	private readonly ServiceContext Context;

	public QueryService(ServiceContext context)
	{
		Context = context ?? throw new ArgumentNullException(nameof(context));
	}

	/// <summary>
	/// The response's QueryResponse holds the entities under their type name, e.g.
	/// {"QueryResponse":{"Customer":[…]}}; a response without them gives an empty list.
	/// </summary>
	public ReadOnlyCollection<T> ExecuteIdsQuery(string idsQuery, QueryOperationType queryOperationType = QueryOperationType.query)
	{
		string Body = Context.GetJson(Context.CompanyUri("query", "query=" + Uri.EscapeDataString(idsQuery)));
		List<T> Result = [];

		using JsonDocument Document = JsonDocument.Parse(Body);
		if (Document.RootElement.TryGetProperty("QueryResponse", out JsonElement Response) &&
		    Response.TryGetProperty(typeof(T).Name, out JsonElement Values) &&
		    Values.ValueKind == JsonValueKind.Array)
			foreach (JsonElement Value in Values.EnumerateArray())
				if (Value.Deserialize<T>(IntuitJson.Options) is { } Item)
					Result.Add(Item);

		return Result.AsReadOnly();
	}
}
