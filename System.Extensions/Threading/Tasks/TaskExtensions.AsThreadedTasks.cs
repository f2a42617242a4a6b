namespace System.Threading.Tasks;

public static class TaskExtensions_AsThreadedTasks
{
	/// <summary>
	/// Starts each action on the thread pool as it is enumerated, e.g. so WhenAllAsync runs them all
	/// at once.
	/// </summary>
	public static IEnumerable<Task> AsThreadedTasks(this IEnumerable<Func<Task>> This) => This.Select(x => Task.Run(x));
}
