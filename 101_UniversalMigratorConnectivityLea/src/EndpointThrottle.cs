namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Base of the wrappers that send each call of an endpoint through one of the throttle's invokers
/// (<see cref="ApiClientThrottleOptions"/>), which decide when the call may start.
/// </summary>
public abstract class EndpointThrottle<T> : DisplayClass where T : class
{
	protected EndpointThrottle()
	{
	}

	protected EndpointThrottle(T Base)
	{
		this.Base = Base;
	}

	public T Base { get; init; }

	public ApiClientThrottleOptions Options { get; init; }

	public IApiClient ApiClient { get; init; }

	/// <summary>
	/// The invoker whose limit the calls count against.
	/// </summary>
	protected abstract ApiClientThrottledInvoker Invoker { get; }

	protected Task InvokeAsync(Func<Task> GetValue) => Invoker.InvokeAsync(GetValue);

	protected Task<TOutput> InvokeAsync<TOutput>(Func<Task<TOutput>> GetValue) => Invoker.InvokeAsync(GetValue);
}

/// <summary>
/// Calls count against the general limit.
/// </summary>
public abstract class DefaultEndpointThrottle<T> : EndpointThrottle<T> where T : class
{
	protected DefaultEndpointThrottle()
	{
	}

	protected DefaultEndpointThrottle(T Base) : base(Base)
	{
	}

	protected override ApiClientThrottledInvoker Invoker => Options.DefaultInvoker;
}

/// <summary>
/// Calls count against the accounting limit, apart from all other traffic.
/// </summary>
public abstract class AccountingEndpointThrottle<T> : EndpointThrottle<T> where T : class
{
	protected AccountingEndpointThrottle()
	{
	}

	protected AccountingEndpointThrottle(T Base) : base(Base)
	{
	}

	protected override ApiClientThrottledInvoker Invoker => Options.AccountingInvoker;
}

/// <summary>
/// Report paging; the options hold no invoker of its own, so it counts against the general limit.
/// </summary>
public abstract class ReportingEndpointThrottle<T> : EndpointThrottle<T> where T : class
{
	protected ReportingEndpointThrottle()
	{
	}

	protected ReportingEndpointThrottle(T Base) : base(Base)
	{
	}

	protected override ApiClientThrottledInvoker Invoker => Options.DefaultInvoker;
}
