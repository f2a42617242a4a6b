/*
 * Downloads an export file through a two-step form exchange on the export page. It fetches the
 * page, then posts back the page's ASP.NET hidden inputs together with an event target naming the
 * Excel download button. It follows the download button's href in the page that comes back. If no
 * non-blank link appears, it returns null and no file request is made.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using HtmlAgilityPack;

namespace UniversalMigrator.Connectivity.EBillity
{
    public class ExportEndpoint : Endpoint
    {
        public async Task<TemporaryFile> DownloadAsync(CancellationToken Token = default)
        {
            TemporaryFile? ret          = null;
            var            ExportPage   = await this.GetExportPageAsync(Token);
            var            SecondPhase  = await this.GetExportPageAsync(ExportPage, Token);
            // A missing element gives null, and a missing href gives an empty string; both skip
            // the download.
            var            DownloadPath = SecondPhase.GetElementbyId("MainContentPlaceHolder_btnDownload")?.GetAttributeValue("href", string.Empty);

            if (DownloadPath != null && DownloadPath.IsNotBlank())
            {
                ret = await this.GetFileAsync(this.GetUri(DownloadPath), Token);
            }

            return ret;
        }

        private Task<HtmlAgilityPack.HtmlDocument> GetExportPageAsync(HtmlAgilityPack.HtmlDocument Input, CancellationToken Token)
        {
            var HiddenInputs        = Input.DocumentNode.GetInputNodeDictionary(HtmlAgilityPack.InputNodeNames.AspNet);
            // The event target is added first, and the ContainsKey check stops a hidden input with
            // the same name from overwriting it.
            var FormContent         = new Dictionary<String, String>(StringComparer.InvariantCultureIgnoreCase) {
                                            { HtmlAgilityPack.InputNodeNames.EventTarget, "ctl00$MainContentPlaceHolder$btnDownloadExcel" }
            };

            foreach(var Input2 in HiddenInputs.Values)
            {
                if(!FormContent.ContainsKey(Input2.Name))
                {
                    FormContent[Input2.Name] = Input2.Value;
                }
            }

            // The request is built as a GET to the same page and then switched to a POST that
            // carries the collected form fields.
            IHttpRequestMessageBuilder? Builder      = this.GetUri(ExportPage).HttpPost().FormContent(FormContent);

            return GetHtmlAsync(Builder, Token);
        }

        private Task<HtmlAgilityPack.HtmlDocument> GetExportPageAsync(CancellationToken Token)
        {
            return GetHtmlAsync(this.GetUri(ExportPage), Token);
        }

        private static String ExportPage { get; } = "/HRD/Export";
    }
}
