/*
 * Wraps another detector and raises async events around its update check. Starting handlers are
 * awaited before the wrapped check runs, and finished handlers are awaited after it, before the
 * result is returned. Reading configurations is passed straight to the wrapped detector.
 */
using System.Collections.Generic;
using System.Events.Async;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Detect;

public class DetectUpdateWithEvents : DetectUpdate
{
	public DetectUpdate Base { get; }

	public AsyncMethod<object, CheckForUpdatesArgs> CheckForUpdatesStarting { get; } = new AsyncMethod<object, CheckForUpdatesArgs>();

	public AsyncMethod<object, (CheckForUpdatesArgs Args, ResultBase Results)> CheckForUpdatesFinished { get; } = new AsyncMethod<object, (CheckForUpdatesArgs, ResultBase)>();

	public DetectUpdateWithEvents(DetectUpdate Base)
	{
		this.Base = Base;
	}

	public override async Task<ResultBase> CheckForUpdatesAsync(CheckForUpdatesArgs Args)
	{
		await CheckForUpdatesStarting.InvokeAsync(this, Args);
		var ret = await Base.CheckForUpdatesAsync(Args);
		// Finished handlers receive both the original arguments and the wrapped result, which is
		// then returned unchanged.
		await CheckForUpdatesFinished.InvokeAsync(this, (Args, ret));
		return ret;
	}

	public override IAsyncEnumerable<KeyValuePair<string, ConfigurationJson>> GetConfigurationsAsync(PackageJson ThisPackage, PackageFilter Filter)
	{
		return Base.GetConfigurationsAsync(ThisPackage, Filter);
	}
}
