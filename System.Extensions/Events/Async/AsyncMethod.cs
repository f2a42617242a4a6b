namespace System.Events.Async;

/// <summary>
/// An event whose handlers return a task: InvokeAsync awaits the handlers one after another, in the
/// order they were added, so a handler that throws stops the rest and reaches the caller.
/// </summary>
public class AsyncMethod<TSender, TData>
{
	public event Func<TSender, MethodEventArgs<TData>, Task>? Handler;

	public async Task InvokeAsync(TSender Sender, TData Data)
	{
		if (Handler is not { } Handlers)
			return;

		var Args = new MethodEventArgs<TData>(Data);
		foreach (var Item in Handlers.GetInvocationList())
			await ((Func<TSender, MethodEventArgs<TData>, Task>)Item)(Sender, Args).DefaultAwait();
	}
}
