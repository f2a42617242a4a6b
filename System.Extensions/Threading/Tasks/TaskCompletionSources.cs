namespace System.Threading.Tasks;

public static class TaskCompletionSources
{
	/// <summary>
	/// A source whose continuations run asynchronously, so completing it never runs the awaiting
	/// code on the completing thread.
	/// </summary>
	public static TaskCompletionSource Create() => new(TaskCreationOptions.RunContinuationsAsynchronously);
}
