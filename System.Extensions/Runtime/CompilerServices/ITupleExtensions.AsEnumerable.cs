namespace System.Runtime.CompilerServices;

public static class ITupleExtensions_AsEnumerable
{
	/// <summary>
	/// The elements of the tuple, in order.
	/// </summary>
	public static IEnumerable<object?> AsEnumerable(this ITuple This)
	{
		for (var Index = 0; Index < This.Length; Index++)
		{
			yield return This[Index];
		}
	}
}
