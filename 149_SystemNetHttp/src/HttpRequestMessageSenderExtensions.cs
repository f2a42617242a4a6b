using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Net.Http.Message.Senders;
using System.Threading.RateLimiting;


namespace System.Net.Http;


/// <summary>
/// Extensions for <see cref="IHttpRequestMessageSender{TInput,TOutput}"/>.
/// </summary>
public static class HttpRequestMessageSenderExtensions
{
	/// <summary>
	/// Retry on specific <see cref="HttpStatusCode"/> values.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="StatusCodes">Codes to retry on.</param>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnHttpStatusCodes<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This,
		IEnumerable<System.Net.HttpStatusCode> StatusCodes
	)
	{
		// The caller's codes are snapshotted into a frozen set, so later changes to the source
		// sequence do not affect the retry wrapper.
		var x = new RetryOnHttpStatusCodeArgs<TInput>
		{
			StatusCodes = StatusCodes.ToArray().ToFrozenSet(),
		};

		// Delegates to the args overload, which sets Child; any Child set here would be replaced.
		return This.RetryOnHttpStatusCodes(x);
	}

	/// <summary>
	/// Retry on specific <see cref="HttpStatusCode"/> values.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnHttpStatusCodes<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This,
		RetryOnHttpStatusCodeArgs<TInput>? Args
	)
	{
		// A null Args still yields a working wrapper, built from the record's defaults.
		Args ??= new RetryOnHttpStatusCodeArgs<TInput>();
		// The with-expression copies the args record and sets Child on the copy, so a caller's
		// Args object is not changed and can be reused for several senders.
		var x = Args with { Child = This };
		// Every wrapper returned here also implements the sender interface, so wrappers nest; the
		// last one applied is the outermost and runs first.
		var o = new RetryOnHttpStatusCode<TInput>(x);
		return o;
	}

	/// <summary>
	/// Retry on temporary http errors.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Attempts">Attempts to retry on.</param>
	/// <seealso cref="HttpStatusCodes.TemporaryErrors"/>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnHttpStatusErrors<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This,
		ImmutableArray<TimeSpan>? Attempts
	)
	{
		// Only the status set and Attempts are filled in; other retry settings keep the record
		// defaults.
		var x = new RetryOnHttpStatusCodeArgs<TInput>
		{
			StatusCodes = HttpStatusCodes.TemporaryErrors.ToArray().ToFrozenSet(),
			Attempts = Attempts,
		};

		return This.RetryOnHttpStatusCodes(x);
	}

	/// <summary>
	/// Retry on temporary http errors.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <see cref="HttpStatusCodes.TemporaryErrors"/>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnHttpStatusErrors<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This
	)
	{
		// Same status set as the overload above, but Attempts stays unset, so the args record's
		// default intervals apply.
		var x = new RetryOnHttpStatusCodeArgs<TInput>
		{
			StatusCodes = HttpStatusCodes.TemporaryErrors.ToArray().ToFrozenSet(),
		};

		return This.RetryOnHttpStatusCodes(x);
	}


	/// <summary>
	/// Retry on exception outside the CDN - temporary or otherwise.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Attempts">Attempt time intervals.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RetryOnException<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		ImmutableArray<TimeSpan>? Attempts
	)
	{
		// Unlike passing Args directly, this overload installs the default terminal check, so
		// InvalidStatusCodeException is not retried.
		var x = new RetryOnExceptionArgs<TInput, TOutput>
		{
			Attempts = Attempts,
			IsExceptionTerminal = IsExceptionTerminal_Default,
		};

		// Args built here with no Child; the overload below fills it in.
		return This.RetryOnException(x);
	}

	/// <summary>
	/// Retry on exception outside the CDN - temporary or otherwise.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RetryOnException<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		RetryOnExceptionArgs<TInput, TOutput>? Args
	)
	{
		// A null Args here gets no IsExceptionTerminal, so the default terminal check is not
		// applied.
		Args ??= new RetryOnExceptionArgs<TInput, TOutput>();
		// Copying keeps the caller's Args intact when one instance is shared between chains.
		var x = Args with { Child = This };
		var o = new RetryOnException<TInput, TOutput>(x);
		return o;
	}

	/// <summary>
	/// Default check whether an exception stops further retries.
	/// </summary>
	/// <param name="Input">Exception to check.</param>
	private static bool? IsExceptionTerminal_Default(Exception Input)
	{
		// Every exception type other than those matched below counts as retryable.
		var o = false;

		// Returns only true or false, never null, even though the return type is nullable.
		switch (Input)
		{
			// A status-code rejection is treated as final, so the same response is not requested
			// again.
			case InvalidStatusCodeException:
				o = true;
				break;
		}

		return o;
	}

	/// <summary>
	/// Retry on exception outside the CDN - temporary or otherwise.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RetryOnException<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This
	)
	{
		// Leaves Attempts unset, so the default intervals of the args record apply.
		var x = new RetryOnExceptionArgs<TInput, TOutput>
		{
			IsExceptionTerminal = IsExceptionTerminal_Default,
		};

		return This.RetryOnException(x);
	}


	/// <summary>
	/// Retry on exception that occurs when sending the request outside the CDN - temporary or otherwise.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnCdnErrors<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This
	)
	{
		// Empty args; Child is set by the overload below.
		var x = new RetryOnCdnErrorArgs<TInput>();
		return This.RetryOnCdnErrors(x);
	}

	/// <summary>
	/// Retry on exception that occurs when sending the request outside the CDN - temporary or otherwise.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> RetryOnCdnErrors<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This,
		RetryOnCdnErrorArgs<TInput>? Args
	)
	{
		Args ??= new RetryOnCdnErrorArgs<TInput>();
		// The wrapper is built from a copy of Args with Child set, so the caller's record is not
		// changed.
		return new RetryOnCdnError<TInput>(Args with { Child = This });
	}


	/// <summary>
	/// Fully buffers the response content.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> FullyBufferResponseContent<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This
	)
	{
		// Default arguments; the wrapped sender becomes Child in the overload below.
		var x = new FullyBufferResponseContentMessageSenderArgs<TInput>();
		var o = This.FullyBufferResponseContent(x);
		return o;
	}

	/// <summary>
	/// Fully buffers the response content.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, HttpResponseMessage> FullyBufferResponseContent<TInput>(
		this IHttpRequestMessageSender<TInput, HttpResponseMessage> This,
		FullyBufferResponseContentMessageSenderArgs<TInput>? Args
	)
	{
		// Null Args falls back to defaults rather than failing.
		Args ??= new FullyBufferResponseContentMessageSenderArgs<TInput>();
		// Child is always replaced with the sender being wrapped, whatever Args held.
		var x = Args with { Child = This };
		var o = new FullyBufferResponseContentMessageSender<TInput>(x);
		return o;
	}


	/// <summary>
	/// Follow redirects.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FollowRedirects(
		this IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> This
	)
	{
		// Default redirect settings; the overload below sets Child.
		var x = new FollowRedirectMessageSenderArgs();
		return This.FollowRedirects(x);
	}

	/// <summary>
	/// Follow redirects.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FollowRedirects(
		this IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> This,
		FollowRedirectMessageSenderArgs? Args
	)
	{
		// Only builder-based senders can follow redirects, since this sender's input type is the
		// request builder rather than a built message.
		Args ??= new FollowRedirectMessageSenderArgs();
		// The copy leaves the caller's Args unchanged.
		var x = Args with { Child = This };
		var o = new FollowRedirectMessageSender(x);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Options">Options.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		TokenBucketRateLimiterOptions Options
	)
	{
		// Each call creates a new limiter, so wrappers built by separate calls do not share
		// permits. Pass one RateLimiter to the RateLimit overload to share a budget.
		var x = new TokenBucketRateLimiter(Options);
		var o = This.RateLimit(x);
		return o;
	}

	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Options">Options.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		SlidingWindowRateLimiterOptions Options
	)
	{
		// A new limiter per call; its permits are not shared with other chains.
		var x = new SlidingWindowRateLimiter(Options);
		var o = This.RateLimit(x);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Options">Options.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		FixedWindowRateLimiterOptions Options
	)
	{
		// A new limiter per call; its permits are not shared with other chains.
		var x = new FixedWindowRateLimiter(Options);
		var o = This.RateLimit(x);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Options">Options.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		ConcurrencyLimiterOptions Options
	)
	{
		// A new limiter per call; its permits are not shared with other chains.
		var x = new ConcurrencyLimiter(Options);
		var o = This.RateLimit(x);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Limit">Number of permits.</param>
	/// <param name="Window">Window to rate limit over.</param>
	/// <param name="TokensPerPeriod">Number of tokens per period.</param>
	/// <param name="Queue">Queue size. Default is unlimited.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> TokenBucketRateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		int Limit,
		TimeSpan Window,
		int TokensPerPeriod,
		int? Queue = default
	)
	{
		// With Queue null the queue is effectively unbounded (int.MaxValue), so callers wait
		// rather than being rejected.
		var x = new TokenBucketRateLimiterOptions
		{
			TokenLimit = Limit,
			ReplenishmentPeriod = Window,
			TokensPerPeriod = TokensPerPeriod,
			QueueLimit = Queue ?? int.MaxValue,
			AutoReplenishment = true,
			QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
		};

		// The limiter is created here and handed to the wrapper; nothing in this method disposes
		// it.
		var y = new TokenBucketRateLimiter(x);
		var o = This.RateLimit(y);
		return o;
	}

	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Limit">Number of permits.</param>
	/// <param name="Window">Window to rate limit over.</param>
	/// <param name="Segments">Windows are divided into segments and expire in full segments.</param>
	/// <param name="Queue">Queue size. Default is unlimited.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> SlidingWindowRateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		int Limit,
		TimeSpan Window,
		int Segments,
		int? Queue = default
	)
	{
		// Example: Limit 10, a 1-minute window and 6 segments gives 10 permits per minute, with
		// used permits returned in 10-second steps.
		var x = new SlidingWindowRateLimiterOptions
		{
			PermitLimit = Limit,
			Window = Window,
			SegmentsPerWindow = Segments,
			QueueLimit = Queue ?? int.MaxValue,
			AutoReplenishment = true,
			QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
		};

		var y = new SlidingWindowRateLimiter(x);
		var o = This.RateLimit(y);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Limit">Number of permits.</param>
	/// <param name="Window">Window to rate limit over.</param>
	/// <param name="Queue">Queue size. Default is unlimited.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> FixedWindowRateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		int Limit,
		TimeSpan Window,
		int? Queue = default
	)
	{
		// The permit count resets at each window boundary. Null Queue means int.MaxValue waiting
		// requests.
		var x = new FixedWindowRateLimiterOptions
		{
			PermitLimit = Limit,
			Window = Window,
			QueueLimit = Queue ?? int.MaxValue,
			AutoReplenishment = true,
			QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
		};

		var y = new FixedWindowRateLimiter(x);
		var o = This.RateLimit(y);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Concurrent">Number of concurrent permits.</param>
	/// <param name="Queue">Queue size. Default is unlimited.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> ConcurrentRateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		int Concurrent,
		int? Queue = default
	)
	{
		// This limiter caps requests in flight rather than requests per time, so it has no window
		// or replenishment. A permit is freed when its lease is released.
		var x = new ConcurrencyLimiterOptions
		{
			PermitLimit = Concurrent,
			QueueLimit = Queue ?? int.MaxValue,
			QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
		};

		var y = new ConcurrencyLimiter(x);
		var o = This.RateLimit(y);
		return o;
	}


	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Limiter">Rate limiter.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		RateLimiter Limiter
	)
	{
		// The same limiter instance may be passed to several chains to share one budget between
		// them.
		var x = new RateLimitMessageSenderArgs<TInput, TOutput>
		{
			Limiter = Limiter,
		};

		return This.RateLimit(x);
	}

	/// <summary>
	/// Applies rate limiting to the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TInput, TOutput> RateLimit<TInput, TOutput>(
		this IHttpRequestMessageSender<TInput, TOutput> This,
		RateLimitMessageSenderArgs<TInput, TOutput>? Args
	)
	{
		// A null Args gives a wrapper with no Limiter set.
		Args ??= new RateLimitMessageSenderArgs<TInput, TOutput>();
		// Child is set on a copy, so the caller's Args can be reused.
		var x = Args with { Child = This };
		var o = new RateLimitMessageSender<TInput, TOutput>(x);
		return o;
	}


	/// <summary>
	/// Transforms the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="TransformAsync">Transform method.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TFirst, TThird> Transform<TFirst, TSecond, TThird>(
		this IHttpRequestMessageSender<TFirst, TSecond> This,
		TransformMessageSenderAsync<TSecond, TThird>? TransformAsync
	)
	{
		// A null TransformAsync stays null here and is passed on as a null transform.
		TransformMessageSenderAsync<TFirst, TSecond, TThird>? x = null;

		if (TransformAsync is not null)
		{
			// The composed delegate sends through the child first, then applies TransformAsync to
			// that result, with the same cancellation token.
			x = async (Input, Child, Token) =>
			{
				var Temp = await Child.SendAsync(Input, Token);
				var o = await TransformAsync(Temp, Token);
				return o;
			};
		}

		var y = This.Transform(x);
		return y;
	}

	/// <summary>
	/// Transforms the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="TransformAsync">Transform method.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TFirst, TThird> Transform<TFirst, TSecond, TThird>(
		this IHttpRequestMessageSender<TFirst, TSecond> This,
		TransformMessageSenderAsync<TFirst, TSecond, TThird>? TransformAsync
	)
	{
		// Args are built without a Child; the overload below fills it in.
		var x = new TransformMessageSenderArgs<TFirst, TSecond, TThird>
		{
			TransformAsync = TransformAsync,
		};

		return This.Transform(x);
	}

	/// <summary>
	/// Transforms the request.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<TFirst, TThird> Transform<TFirst, TSecond, TThird>(
		this IHttpRequestMessageSender<TFirst, TSecond> This,
		TransformMessageSenderArgs<TFirst, TSecond, TThird>? Args
	)
	{
		// Null Args falls back to defaults.
		Args ??= new TransformMessageSenderArgs<TFirst, TSecond, TThird>();
		var x = Args with { Child = This };
		var o = new TransformMessageSender<TFirst, TSecond, TThird>(x);
		return o;
	}


	/// <summary>
	/// Adds diagnostic header with time send.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, TOutput> SetSentAtDiagnosticHeaders<TOutput>(
		this IHttpRequestMessageSender<IHttpRequestMessageBuilder, TOutput> This
	)
	{
		// Default arguments; the wrapped sender becomes Child in the overload below.
		var x = new SetSentAtDiagnosticHeaderMessageSenderArgs<TOutput>();
		return This.SetSentAtDiagnosticHeaders(x);
	}

	/// <summary>
	/// Adds diagnostic header with time send.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, TOutput> SetDiagnosticHeaders<TOutput>(
		this IHttpRequestMessageSender<IHttpRequestMessageBuilder, TOutput> This
	)
	{
		// Alias that uses the default sent-at header arguments.
		return This.SetSentAtDiagnosticHeaders();
	}

	/// <summary>
	/// Adds time sent.
	/// </summary>
	/// <param name="This">Sender to wrap.</param>
	/// <param name="Args">Arguments.</param>
	/// <exception cref="ArgumentNullException"><paramref name="This"/> is <see langword="null"/>.</exception>
	/// <exception cref="ArgumentException">Invalid <see cref="RetryHttpMessageSenderArgs{TInput,TOutput}.Child"/> on <paramref name="Args"/>.</exception>
	/// <exception cref="InvalidOperationException">Failed to run the sender.</exception>
	public static IHttpRequestMessageSender<IHttpRequestMessageBuilder, TOutput> SetSentAtDiagnosticHeaders<TOutput>(
		this IHttpRequestMessageSender<IHttpRequestMessageBuilder, TOutput> This,
		SetSentAtDiagnosticHeaderMessageSenderArgs<TOutput>? Args
	)
	{
		// Only builder-based senders are accepted, so the header can be added to the request while
		// it is still being built.
		Args ??= new SetSentAtDiagnosticHeaderMessageSenderArgs<TOutput>();
		var x = Args with { Child = This };
		var o = new SetSentAtDiagnosticHeaderMessageSender<TOutput>(x);
		return o;
	}
}
