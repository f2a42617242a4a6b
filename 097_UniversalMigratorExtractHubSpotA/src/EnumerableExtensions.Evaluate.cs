namespace System.Collections.Generic;


// Part-local: calls each function only when the sequence reaches it, so a later lookup runs only
// if the ones before it did not already give the value taken (as by Coalesce).
internal static class EnumerableExtensions_Evaluate
{
	public static IEnumerable<T> Evaluate<T>(this IEnumerable<Func<T>> This)
	{
		foreach( var Item in This )
		{
			yield return Item();
		}
	}
}
