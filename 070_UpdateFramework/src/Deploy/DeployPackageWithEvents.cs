/*
 * Wraps another deployer and raises asynchronous starting and finished events around its call,
 * handing the finished handlers both the arguments and the result.
 */
using System.Events.Async;
using System.Threading.Tasks;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Deploy
{
    public class DeployPackageWithEvents : DeployPackage
    {
        protected DeployPackage Base { get; }

        public AsyncMethod<object, DeployPackageArgs> DeployPackageStarting { get; } = new();
        public AsyncMethod<object, (DeployPackageArgs Args, ResultBase Result)> DeployPackageFinished { get; } = new();

        public DeployPackageWithEvents(DeployPackage Base)
        {
            this.Base = Base;
        }

        public override async Task<ResultBase> DeployPackageAsync(DeployPackageArgs Args)
        {
            // Each step is awaited in turn, so handlers run strictly before and after the wrapped
            // deployment; an exception from a handler or Base propagates and skips the later
            // steps.
            await DeployPackageStarting.InvokeAsync(this, Args);
            var ret = await Base.DeployPackageAsync(Args);
            await DeployPackageFinished.InvokeAsync(this, (Args, ret));
            return ret;
        }
    }
}
