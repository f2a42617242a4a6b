using System.Collections.Frozen;

namespace System.Net.Http;

/// <summary>
/// Sends again while the response has one of <see cref="StatusCodes"/>, waiting between tries; the
/// last response is returned once <see cref="GetDelay"/> gives no further delay.
/// </summary>
public class RetryOnHttpStatusCode<TInput> : RetryHttpMessageSender<TInput, HttpResponseMessage>
{
	public FrozenSet<HttpStatusCode> StatusCodes { get; }

	public RetryOnHttpStatusCode(RetryOnHttpStatusCodeArgs<TInput> Args)
		: base(Args)
	{
		// Without codes the temporary errors are retried.
		StatusCodes = Args?.StatusCodes ?? HttpStatusCodes.TemporaryErrors;
	}

	public override async Task<HttpResponseMessage> SendAsync(TInput Message, CancellationToken Token)
	{
		// Tries so far, per status code.
		var State = new Dictionary<HttpStatusCode, int>();
		while (true)
		{
			Token.ThrowIfCancellationRequested();
			var Response = await base.SendAsync(Message, Token).DefaultAwait();
			var StatusCode = Response.StatusCode;
			if (!StatusCodes.Contains(StatusCode))
				return Response;

			var Now = DateTimeOffset.Now;
			GetDelay(Response, StatusCode, Now, State, out var Delay);
			if (Delay is not { } Until)
				return Response;

			State[StatusCode] = State.GetValueOrDefault(StatusCode) + 1;
			await SafeDelay.DelayAsync(Until - Now, Token).DefaultAwait();
		}
	}

	/// <summary>
	/// The n-th retry of a status waits Attempts[n], or what a positive Retry-After header asks;
	/// past the end of Attempts the delay is null, so the response is returned.
	/// </summary>
	protected virtual void GetDelay(HttpResponseMessage Input, HttpStatusCode StatusCode, DateTimeOffset Now, Dictionary<HttpStatusCode, int> State, out DateTimeOffset? Delay)
	{
		Delay = null;
		if (RetryHttpMessageSenders.GetDelayFromIndex(Attempts, State.GetValueOrDefault(StatusCode)) is { } Scheduled)
			Delay = Now + (RetryHttpMessageSenders.GetDelayFromRetryAfter(Now, Input) ?? Scheduled);
	}
}
