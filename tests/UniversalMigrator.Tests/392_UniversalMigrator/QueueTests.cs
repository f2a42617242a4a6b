using System.Diagnostics;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Tests.Agents;

/// <summary>
/// The agents' action queues: at most N at once, at most N per window, or all at once.
/// </summary>
public class QueueTests
{
	private sealed class ConcurrentQueue(Concurrent_Items Limit) : Concurrent_Action_Queue<Concurrent_Items>(Limit);

	private sealed record PerWindow : Windowed_Action_Limit;

	private sealed class WindowQueue(PerWindow Limit) : Requests_Per_Window_Queue<PerWindow>(Limit);

	/// <summary>
	/// Runs the actions together and gives the most that were running at one time.
	/// </summary>
	private static async Task<int> MostAtOnceAsync(Action_Queue Queue, int Count)
	{
		int Running = 0, Most = 0;
		await Task.WhenAll(Enumerable.Range(0, Count).Select(_ => Queue.InvokeAsync(async Task () =>
		{
			var Now = Interlocked.Increment(ref Running);
			InterlockedMax(ref Most, Now);
			await Task.Delay(50);
			Interlocked.Decrement(ref Running);
		})));
		return Most;
	}

	private static void InterlockedMax(ref int Target, int Value)
	{
		for (var Current = Target; Value > Current; Current = Target)
			if (Interlocked.CompareExchange(ref Target, Value, Current) == Current)
				break;
	}

	[Fact]
	public async Task Concurrent_RunsAtMostTheLimitAtOnce()
	{
		Assert.Equal(2, await MostAtOnceAsync(new ConcurrentQueue(new() { Limit = 2 }), 6));
	}

	[Fact]
	public async Task Concurrent_AWaiterWhoseTokenIsCancelled_NeverRuns()
	{
		var Queue = new ConcurrentQueue(new() { Limit = 1 });
		var Release = new TaskCompletionSource();
		var Holder = Queue.InvokeAsync(() => Release.Task);
		using var Cancel = new CancellationTokenSource();
		var Ran = false;

		var Waiter = Queue.InvokeAsync(() => Ran = true, Cancel.Token);
		Cancel.Cancel();

		await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Waiter);
		Release.SetResult();
		await Holder;
		Assert.False(Ran);
	}

	[Fact]
	public async Task Unlimited_RunsEveryActionAtOnce()
	{
		var All = new TaskCompletionSource();
		var Arrived = 0;
		var Runs = Enumerable.Range(0, 8).Select(_ => new Unlimited_Action_Queue().InvokeAsync(async Task () =>
		{
			if (Interlocked.Increment(ref Arrived) == 8)
				All.SetResult();
			// Each waits for all the others, so this only ends if none was held back.
			await All.Task;
		})).ToList();

		await Task.WhenAll(Runs).WaitAsync(TimeSpan.FromSeconds(10));
	}

	[Fact]
	public async Task PerWindow_SpreadsTheLimit_OverTheShortestWindow()
	{
		var Watch = Stopwatch.StartNew();
		var Queue = new WindowQueue(new() { Limit = 2, Window = TimeSpan.FromMilliseconds(200) });

		// 2 per 200 ms is enforced as 1 per 100 ms, so a third action waits for the second window.
		Assert.Equal((2, TimeSpan.FromMilliseconds(200)), (Queue.OriginalLimit.Limit, Queue.OriginalLimit.Window));
		Assert.Equal((1, TimeSpan.FromMilliseconds(100)), (Queue.ActualLimit.Limit, Queue.ActualLimit.Window));
		await Task.WhenAll(Enumerable.Range(0, 3).Select(_ => Queue.InvokeAsync(() => { })));
		Assert.True(Watch.Elapsed >= TimeSpan.FromMilliseconds(150), $"{Watch.Elapsed}");
	}
}
