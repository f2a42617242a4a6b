/*
 * Extension methods that run an IQueryItem<TJson> and pull the Data out of its ResponseJson
 * envelope, either leniently or strictly.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {

    public static class IQueryItemExtensions {

        public static Task<ResponseJson<TJson>> GetResponseAsync<TJson>(this IQueryItem<TJson> This, CancellationToken Token = default) {
            return This.InvokeAsync(Token);
        }

        /// <summary>
        /// Lenient read: a null response yields default(TJson), and any Error on the envelope is
        /// ignored, so callers get Data as it is.
        /// </summary>
        public static async Task<TJson> SafeGetItemAsync<TJson>(this IQueryItem<TJson> This, CancellationToken Token = default) {
            var ret = default(TJson);
            var Task = GetResponseAsync(This, Token).DefaultAwait();
            var Result = await Task;

            if (Result is not null) {
                ret = Result.Data;
            }

            return ret;
        }

        /// <summary>
        /// Strict read: an Error on the envelope throws InvalidOperationException with its
        /// Code_Message. A null response or null Data throws NoValueException.
        /// </summary>
        public static async Task<TJson> GetItemAsync<TJson>(this IQueryItem<TJson> This, CancellationToken Token = default) {
            var Task = GetResponseAsync(This, Token).DefaultAwait();
            var Result = await Task;
            var Ret = default(TJson);
            if (Result != null) {
                var Error = Result.Error;
                if (Error is not null) {
                    throw new InvalidOperationException(Error.Code_Message);
                }

                Ret = Result.Data;
            }

            if (Ret == null) {
                throw new NoValueException();
            }
            return Ret;
        }
    }
}
