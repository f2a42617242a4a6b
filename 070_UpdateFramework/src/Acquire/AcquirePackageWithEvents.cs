/*
 * Wraps another AcquirePackage and raises an async starting event with the arguments before
 * delegating to it. Afterwards it raises a finished event carrying both the arguments and the
 * inner result. Each event is awaited in turn, and the result is returned unchanged.
 */
using System.Events.Async;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Acquire;

public class AcquirePackageWithEvents : AcquirePackage
{
	protected AcquirePackage Base { get; }

	public AsyncMethod<object?, AcquirePackageArgs> AcquirePackageStarting { get; } = new();

	public
		AsyncMethod<object?, (AcquirePackageArgs, ResultBase)> AcquirePackageFinished { get; } = new();

	public AcquirePackageWithEvents(AcquirePackage Base)
	{
		this.Base = Base;
	}

	public override async Task<ResultBase> AcquirePackageAsync(AcquirePackageArgs Args)
	{
		await this.AcquirePackageStarting.InvokeAsync(this, Args);
		var ret = await Base.AcquirePackageAsync(Args);
		await this.AcquirePackageFinished.InvokeAsync(this, (Args, ret));
		return ret;
	}
}
