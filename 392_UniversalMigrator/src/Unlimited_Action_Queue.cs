/*
 * An Action_Queue_Base that never waits. AcquireAsync returns one shared disposable that does
 * nothing, so every action runs at once and disposing the permit has no effect.
 */
using Framework.WordPress;
using Framework.WebScraping;
using System.Net.Http;
using System.Threading.RateLimiting;

namespace UniversalMigrator
{
    public class Unlimited_Action_Queue
        : 
        Action_Queue_Base
    {
        protected override async ValueTask<IDisposable> AcquireAsync(CancellationToken Token)
        {
            return SharedDisposable;
        }

        static EmptyDisposable SharedDisposable { get; } = new EmptyDisposable();

        class EmptyDisposable : DisplayClass, IDisposable
        {
            public void Dispose() { }

        }
    }
}
