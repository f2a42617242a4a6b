/*
 * Extension methods that run an IQueryDownload and turn its HTTP response into a temporary file.
 * GetResponseAsync hands back the raw message. SafeDownloadAsync returns whatever the success read
 * yields. DownloadAsync adds error handling on top of that same read.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Connectivity;


namespace UniversalMigrator.Connectivity.IManageWork {
    public static class IQueryDownloadExtensions {

        public static Task<HttpResponseMessage> GetResponseAsync(this IQueryDownload This, CancellationToken Token = default) {
            return This.InvokeAsync(Token);
        }

        /// <summary>
        /// Lenient download: there is no null check, so the caller receives whatever the success
        /// read returns, including null.
        /// </summary>
        public static async Task<TemporaryFile> SafeDownloadAsync(this IQueryDownload This, CancellationToken Token = default) {
            return await (await This.InvokeAsync(Token).DefaultAwait()).ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
        }

        public static async Task<TemporaryFile> DownloadAsync(this IQueryDownload This, CancellationToken Token = default) {
            var MessageTask = This.InvokeAsync(Token).DefaultAwait();
            var Message = await MessageTask;
            var Ret = await Message.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
            // A null result means the success read produced no file. The same message is then read
            // as a ResponseJson error: its Code_Message becomes an InvalidOperationException, and
            // without an error NoValueException is thrown.
            if (Ret == null) {
                var Error = await Message.ReadAsJsonAsync<ResponseJson>(StaticJsonSerializer<ApiClientSerializer>.Instance, Token).DefaultAwait();
                if (Error?.Error is not null) {
                    throw new InvalidOperationException(Error.Error.Code_Message);
                }
                throw new NoValueException();
            }
            return Ret;
        }
    }
}
