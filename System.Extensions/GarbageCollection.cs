namespace System;

public static class GarbageCollection
{
	/// <summary>
	/// A full, blocking, compacting collection that also returns as much memory as it can to the
	/// operating system.
	/// </summary>
	public static void CollectAggressive() => GC.Collect(GC.MaxGeneration, GCCollectionMode.Aggressive, blocking: true, compacting: true);
}
