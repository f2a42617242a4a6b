/*
 * Wraps another background updater and raises async events around it. Starting fires with the args
 * before the wrapped update runs. Finished fires afterwards with the args and the wrapped result,
 * which is then returned unchanged.
 */
using System.Events.Async;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Update;


public class BackgroundUpdateWithEvents : BackgroundUpdate
{
    public BackgroundUpdateWithEvents(BackgroundUpdate Base)
    {
        this.Base = Base;
    }

    protected BackgroundUpdate Base { get; }

    public AsyncMethod<Object, BackgroundUpdateArgs> BackgroundUpdateStarting { get; }
        = new AsyncMethod<Object, BackgroundUpdateArgs>();
    public AsyncMethod<Object, (BackgroundUpdateArgs Args, ResultBase UpdateCheckResult)> BackgroundUpdateFinished { get; }
        = new AsyncMethod<Object, (BackgroundUpdateArgs, ResultBase)>();

    public override async Task<ResultBase> BackgroundUpdateAsync(
        BackgroundUpdateArgs Args)
    {
        // The Starting invocation is awaited before the wrapped update begins.
        await this.BackgroundUpdateStarting.InvokeAsync(this, Args)
            .DefaultAwait();

        var ret = await
            Base.BackgroundUpdateAsync(Args)
                .DefaultAwait();

        await this.BackgroundUpdateFinished.InvokeAsync(this, (Args, ret))
            .DefaultAwait();

        return ret;
    }
}
