/*
 * Decorates another InvokePackage: it raises InvokePackageStarted before delegating, then
 * InvokePackageFinished with the arguments and the result. If the wrapped call throws, the
 * finished event is not raised.
 */
using System.Events.Async;
using System.Threading.Tasks;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Invoke
{
    public class InvokePackageWithEvents : InvokePackage
    {
        public InvokePackage Base { get; }

        public AsyncMethod<object, InvokePackageArgs> InvokePackageStarted { get; } = new();
        public AsyncMethod<object, (InvokePackageArgs, ResultBase)> InvokePackageFinished { get; } = new();

        public InvokePackageWithEvents(InvokePackage Base)
        {
            this.Base = Base;
        }

        public override async Task<ResultBase> InvokePackageAsync(InvokePackageArgs Args)
        {
            await InvokePackageStarted.InvokeAsync(this, Args);

            var ret = await Base.InvokePackageAsync(Args);

            await InvokePackageFinished.InvokeAsync(this, (Args, ret));
            return ret;
        }
    }
}
