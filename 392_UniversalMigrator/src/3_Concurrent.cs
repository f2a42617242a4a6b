/*
 * Runs page fetches, conversions and enumerator steps through an Action_Queue by wrapping each
 * unit of work in a call to Queue.InvokeAsync. The walker helpers use "with" to copy the walker
 * and replace the copy's GetPageAsync delegate with a queued version, so the source walker keeps
 * its own delegate. The stream helpers wrap only MoveNextAsync. The merge helpers queue each inner
 * sequence through WithQueue before handing the set to the MergeAsync overload that takes no
 * queue. Action_Queue declares twelve abstract InvokeAsync shapes that take a token, and forwards
 * twelve token-free shapes to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator
{
	public static class Concurrent_Action_Queue_Extensions
	{
		/// <summary>
		/// Inside the lambda, This still names the original walker and not the copy that "with"
		/// produces. This.GetPageAsync is therefore the previous delegate, and the new delegate
		/// calls it once per page instead of calling itself.
		/// </summary>
		public static ConcurrentSearchWalker<TJson, TTerm> With_Action_Queue<TJson, TTerm>(this ConcurrentSearchWalker<TJson, TTerm> This,
			Action_Queue                                         Queue) =>
			This with {GetPageAsync =
				async x =>
					await Queue.InvokeAsync(
						() =>
							This.GetPageAsync(x)).DefaultAwait()};

		/// <summary>
		/// Uses the same approach as the search-walker overload. The queued delegate reads
		/// This.GetPageAsync from the uncopied instance.
		/// </summary>
		public static ConcurrentDateRangeWalker<TJson> With_Action_Queue<TJson>(this ConcurrentDateRangeWalker<TJson> This,
		                                                                                Action_Queue                   Queue) =>
			This with {GetPageAsync =
				async x =>
					await Queue.InvokeAsync(
						() =>
							This.GetPageAsync(x)).DefaultAwait()};

		/// <summary>
		/// Only the Convert call goes through the queue. The concurrency callbacks, null by
		/// default, pass unchanged to the ConvertAsync overload that takes no queue, so those
		/// callbacks decide how many conversions may be waiting on the queue at once.
		/// </summary>
		public static IAsyncEnumerable<TOutput> ConvertAsync<TInput,
		                                                     TOutput>(this IAsyncEnumerable<TInput> This,
			Action_Queue                                                                       Queue,
			Func<TInput, Task<TOutput>>                                                        Convert,
			Func<int>                                                                          Proposed_Concurrency =
				null,
			Func<TimeSpan> Evaluate_Concurrency =
				null) =>
			This.ConvertAsync<TInput, TOutput>(
				async (TInput Input) =>
					await Queue.InvokeAsync(() => Convert(Input)).DefaultAwait(),
				Proposed_Concurrency,
				Evaluate_Concurrency);

		/// <summary>
		/// Lifts the plain collection of streams into an async stream so the queued MergeAsync
		/// overload below can process it. No stream is queued or merged until the result is
		/// enumerated.
		/// </summary>
		public static IAsyncEnumerable<TInput> MergeAsync<TInput>(this IEnumerable<IAsyncEnumerable<TInput>> This,
			Action_Queue                                                  Queue,
			Func<int> Proposed_Concurrency =
				null,
			Func<TimeSpan> Evaluate_Concurrency =
				null) =>
			This.ToAsyncEnumerable()
			    .MergeAsync(Queue, Proposed_Concurrency, Evaluate_Concurrency);

		public static ConcurrentPageWalker<TInput> WithQueue<TInput>(this ConcurrentPageWalker<TInput> This,
			Action_Queue                                                    Queue)
		{
			// Copies the delegate before the "with" expression runs. The new lambda therefore
			// clearly calls the old fetcher and not the one it replaces.
			var Base = This.GetPageAsync;
			return This with {GetPageAsync =
				async x =>
					await Queue.InvokeAsync(() => Base(x)).DefaultAwait()};
		}

		/// <summary>
		/// Only the MoveNextAsync step runs inside the queue. Current is yielded afterwards, so the
		/// caller's work on each item happens outside the queue.
		/// </summary>
		public static async IAsyncEnumerable<TInput> WithQueue<TInput>(this IAsyncEnumerable<TInput> This,
		                                                                                Action_Queue Queue)
		{
			// "await using" disposes the source enumerator when the loop ends normally. It also
			// does so when the consumer stops early or an exception leaves the iterator.
			await using var IE   = This.GetAsyncEnumerator();
			var More = true;
			while(More)
			{
				// MoveNextAsync returns ValueTask<bool>, so this call uses the Func<ValueTask<T>>
				// overload with T as bool. For an empty source, the first call returns false and
				// nothing is yielded.
				More = await Queue.InvokeAsync(() => IE.MoveNextAsync()).DefaultAwait();
				if(More)
				{
					yield return IE.Current;
				}
			}
		}

		public static async IAsyncEnumerable<TInput> MergeAsync<TInput>(this IAsyncEnumerable<IAsyncEnumerable<TInput>> This,
			Action_Queue Queue, Func<int> Proposed_Concurrency =
				                         null, Func<TimeSpan> Evaluate_Concurrency =
				                                   null)
		{
			// Each inner sequence gets its own WithQueue wrapper before merging. Each step of
			// every source therefore competes for the queue separately, and the merge itself adds
			// no queuing.
			await foreach(var Input in This.Select(x => x.WithQueue(Queue))
			                               .MergeAsync(Proposed_Concurrency, Evaluate_Concurrency)
			                               .DefaultAwait())
			{
				yield return Input;
			}
		}

	}
	/// <summary>
	/// Base type for a queue that decides how and when submitted work runs. Subclasses supply only
	/// the token-taking overloads.
	/// </summary>
	public abstract class Action_Queue : DisplayClass
	{
		public abstract Task InvokeAsync(Action                                    Input,
		                                 CancellationToken                         Token);

		public abstract Task InvokeAsync(Action<CancellationToken>                Input,
		                                 CancellationToken                         Token);

		public abstract Task InvokeAsync(Func<Task>                                Input,
		                                 CancellationToken                         Token);

		public abstract Task InvokeAsync(Func<CancellationToken,
			                                 Task>                             Input,
		                                 CancellationToken                         Token);

		public abstract Task InvokeAsync(Func<ValueTask>                           Input,
		                                 CancellationToken                         Token);

		public abstract Task InvokeAsync(Func<CancellationToken,
			                                 ValueTask>                        Input,
		                                 CancellationToken                         Token);

		public abstract Task<T> InvokeAsync<T>(Func<T>                                Input,
		                                    CancellationToken                      Token);

		public abstract Task<T> InvokeAsync<T>(Func<CancellationToken,
		                                    T>                                     Input,
		                                    CancellationToken                      Token);

		public abstract Task<T> InvokeAsync<T>(Func<Task<T>>                   Input,
		                                    CancellationToken               Token);

		public abstract Task<T> InvokeAsync<T>(Func<CancellationToken,
                                            Task<T>>                        Input,
		                                    CancellationToken               Token);

		public abstract Task<T> InvokeAsync<T>(Func<ValueTask<T>>                     Input,
		                                    CancellationToken                      Token);

		public abstract Task<T> InvokeAsync<T>(Func<CancellationToken,
		                                    ValueTask<T>>                            Input,
		                                    CancellationToken                      Token);

		/// <summary>
		/// The token-free overloads pass default(CancellationToken), which can never be cancelled,
		/// to the matching abstract overload. Any cancellation then has to come from the subclass
		/// itself.
		/// </summary>
		public Task InvokeAsync(Action Input) =>
			InvokeAsync(Input, default(CancellationToken));

		public Task InvokeAsync(Action<CancellationToken> Input) =>
			InvokeAsync(Input, default(CancellationToken));

		public Task InvokeAsync(Func<Task> Input) =>
			InvokeAsync(Input, default(CancellationToken));

		public Task InvokeAsync(Func<CancellationToken, Task> Input) =>
			InvokeAsync(Input, default(CancellationToken));

		public Task InvokeAsync(Func<ValueTask> Input) =>
			InvokeAsync(Input, default(CancellationToken));

		public Task InvokeAsync(Func<CancellationToken, ValueTask> Input) =>
			InvokeAsync(Input, default(CancellationToken));

		public Task<T> InvokeAsync<T>(Func<T> Input) =>
			InvokeAsync<T>(Input, default(CancellationToken));

		public Task<T> InvokeAsync<T>(Func<CancellationToken, T> Input) =>
			InvokeAsync<T>(Input, default(CancellationToken));

		public Task<T> InvokeAsync<T>(Func<Task<T>> Input) =>
			InvokeAsync<T>(Input, default(CancellationToken));

		public Task<T> InvokeAsync<T>(Func<CancellationToken, Task<T>> Input) =>
			InvokeAsync<T>(Input, default(CancellationToken));

		public Task<T> InvokeAsync<T>(Func<ValueTask<T>> Input) =>
			InvokeAsync<T>(Input, default(CancellationToken));

		public Task<T> InvokeAsync<T>(Func<CancellationToken, ValueTask<T>> Input) =>
			InvokeAsync<T>(Input, default(CancellationToken));

		protected Action_Queue()
		{
		}
	}
}
