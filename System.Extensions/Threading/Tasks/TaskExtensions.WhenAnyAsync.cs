namespace System.Threading.Tasks;

public static class TaskExtensions_WhenAnyAsync
{
	/// <summary>
	/// Waits until the first task has finished, or until the token is cancelled, and gives that
	/// task; a failed task does not throw here.
	/// </summary>
	public static Task<Task> WhenAnyAsync(this IEnumerable<Task> This, CancellationToken Token = default) => Task.WhenAny(This).WaitAsync(Token);
}
