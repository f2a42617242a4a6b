/*
 * Runs a caller's delegate only while holding a permit from AcquireAsync, which each subclass
 * supplies. Every overload works the same way. It awaits AcquireAsync with the token, runs the
 * delegate inside a using block, and returns its result if it has one. The using block disposes
 * the permit whether the delegate returns or throws, so a failure never keeps a slot. The token
 * covers the wait for a permit, and overloads whose delegate takes a token pass the same token on.
 */
using Microsoft.Data.SqlClient;
using System.Threading.RateLimiting;

namespace UniversalMigrator
{
    public abstract class Action_Queue_Base
    : Action_Queue
    {
        /// <summary>
        /// Disposing the returned object ends the hold. Every overload below relies on this to give
        /// the slot back.
        /// </summary>
        protected abstract ValueTask<IDisposable> AcquireAsync(CancellationToken Token);

        /// <summary>
        /// A synchronous delegate runs on the continuation after the permit arrives, so the permit
        /// covers only the call itself.
        /// </summary>
        public override async Task InvokeAsync(Action Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                Input.Invoke();
            }
        }

        public override async Task InvokeAsync(Action<CancellationToken> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                Input.Invoke(Token);
            }
        }

        public override async Task InvokeAsync(Func<Task> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                // The await is inside the using block, so the permit is held until the returned
                // task finishes, not just until the task is created.
                await Input();
            }
        }

        public override async Task InvokeAsync(Func<CancellationToken, Task> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                await Input(Token);
            }
        }

        public override async Task InvokeAsync(Func<ValueTask> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                await Input();
            }
        }

        public override async Task InvokeAsync(Func<CancellationToken, ValueTask> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                await Input(Token);
            }
        }

        public override async Task<T> InvokeAsync<T>(Func<T> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                // The result is captured first and then the permit is disposed on the way out of
                // the using block.
                return Input();
            }
        }

        public override async Task<T> InvokeAsync<T>(Func<CancellationToken, T> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                return Input(Token);
            }
        }

        public override async Task<T> InvokeAsync<T>(Func<Task<T>> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                return await Input();
            }
        }

        public override async Task<T> InvokeAsync<T>(Func<CancellationToken, Task<T>> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                return await Input(Token);
            }
        }

        public override async Task<T> InvokeAsync<T>(Func<ValueTask<T>> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                return await Input();
            }

        }
        public override async Task<T> InvokeAsync<T>(Func<CancellationToken, ValueTask<T>> Input, CancellationToken Token)
        {
            using (var Permit = await AcquireAsync(Token))
            {
                return await Input(Token);
            }
        }

    }
}
