namespace System.Linq;

public static class ParallelQueryExtensions_SingleThreadInDebug
{
	/// <summary>
	/// In a debug build the query runs on one thread, so it can be stepped through; otherwise it is
	/// left as it is.
	/// </summary>
	public static ParallelQuery<T> SingleThreadInDebug<T>(this ParallelQuery<T> This)
	{
#if DEBUG
		return This.WithDegreeOfParallelism(1);
#else
		return This;
#endif
	}
}
