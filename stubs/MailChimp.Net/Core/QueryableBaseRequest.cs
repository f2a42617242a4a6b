// Stands in for the paged requests of MailChimp.Net.Core (MailChimp.Net.V3, not served): the page
// size (count) and offset of a collection request.
namespace MailChimp.Net.Core;

public class QueryableBaseRequest
{
	/// <summary>The number of records to return (the API's "count").</summary>
	public int Limit { get; set; }

	/// <summary>The number of records to skip.</summary>
	public int Offset { get; set; }

	/// <summary>The query string of the request; a zero Limit leaves the API's default page size.</summary>
	internal string ToQueryString() =>
		Limit > 0 ? $"?count={Limit}&offset={Offset}" : $"?offset={Offset}";
}

public class ListRequest : QueryableBaseRequest
{
}

public class MemberRequest : QueryableBaseRequest
{
}

public class ListSegmentRequest : QueryableBaseRequest
{
}

public class InterestCategoryRequest : QueryableBaseRequest
{
}
