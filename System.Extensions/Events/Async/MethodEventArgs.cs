namespace System.Events.Async;

/// <summary>
/// The value an <see cref="AsyncMethod{TSender, TData}"/> hands to its handlers.
/// </summary>
public class MethodEventArgs<T> : EventArgs
{
	public MethodEventArgs(T Data)
	{
		this.Data = Data;
	}

	public T Data { get; }
}
