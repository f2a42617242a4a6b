/*
 * Turns error records into exceptions. No records gives null, one gives its ApiException, and
 * several are wrapped together in one AggregateException.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public static class ErrorJsonExtensions
{
	public static Exception? ToException(this IEnumerable<ErrorJson> This)
	{
		Exception? Output = null;
		List<ApiException> List = This.EmptyIfNull().Select(x => x.ToException()).ToList();

		if (List.Count == 1)
		{
			Output = List.First();
		}
		else if (List.Count > 1)
		{
			Output = new AggregateException(List);
		}

		return Output;
	}

	public static ApiException ToException(this ErrorJson This)
	{
		return new ApiException(This);
	}
}
