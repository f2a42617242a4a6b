/*
 * Extension shortcuts over RequestJson.Merge. MergeIfNull returns the instance unchanged unless it
 * is null.
 */
namespace CYNOVIA.Clio.Http.Operations;

public static class RequestJsonExtensions
{
	public static RequestJson Merge(this IEnumerable<RequestJson> Values) => RequestJson.Merge(Values);

	public static RequestJson MergeIfNull(this RequestJson This, IEnumerable<RequestJson> Values) => This is null ? Merge(Values) : This;
}
