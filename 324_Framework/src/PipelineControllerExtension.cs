namespace Framework;

/// <summary>
/// Lets any part ask the running pipeline to stop: Stop cancels Token, which the pipeline's
/// background work and host watch.
/// </summary>
public class PipelineControllerExtension : Extension
{
	private CancellationTokenSource TokenSource { get; } = new();

	public CancellationToken Token => TokenSource.Token;

	/// <summary>
	/// Later calls change nothing.
	/// </summary>
	public void Stop() => TokenSource.Cancel();
}
