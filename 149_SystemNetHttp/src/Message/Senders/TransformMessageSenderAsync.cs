namespace System.Net.Http.Message.Senders;

/// <summary>
/// Sends <paramref name="Input"/> through <paramref name="Child"/> (or not) and turns the outcome into the result.
/// </summary>
public delegate Task<TThird> TransformMessageSenderAsync<TFirst, TSecond, TThird>(TFirst Input, IHttpRequestMessageSender<TFirst, TSecond> Child, CancellationToken Token);

/// <summary>
/// Turns the child's result into another result.
/// </summary>
public delegate Task<TThird> TransformMessageSenderAsync<TSecond, TThird>(TSecond Input, CancellationToken Token);
