namespace System.Threading.Tasks;

public static class TaskExtensions_WhenAllAsync
{
	/// <summary>
	/// Waits until every task has finished, or until the token is cancelled; a failed task throws
	/// here.
	/// </summary>
	public static Task WhenAllAsync(this IEnumerable<Task> This, CancellationToken Token = default) => Task.WhenAll(This).WaitAsync(Token);

	/// <summary>
	/// Starts every action at once and waits until all have finished, or until the token is
	/// cancelled; a failed action throws here.
	/// </summary>
	public static Task WhenAllAsync(this IEnumerable<Func<Task>> This, CancellationToken Token = default) => This.Select(x => x()).ToList().WhenAllAsync(Token);
}
