/*
 * Downloads an invoice file through a chain of calls against the report service. The chain is:
 * fetch a page for the invoice, scrape a document id from it with a regex, poll the build status,
 * start an export to get a job id, poll the export status, then post for the file. Every poll,
 * export and download request goes as form content to ReportUri. A fixed StringTable key holds a
 * value that differs per call, and a second key carries a JSON payload. A failure or blank result
 * at any stage ends the chain and yields null instead of a file.
 */
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Threading;
using UniversalMigrator.Connectivity.EBillity;
using System.Text.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Resources;

namespace UniversalMigrator.Connectivity.EBillity
{
    public partial class ReportEndpoint
    {
        /// <summary>
        /// Appends the invoice id to a fixed StringTable prefix and hands the relative URI to
        /// DownloadAsync, so the result is null unless every stage succeeds.
        /// </summary>
        public async Task<TemporaryFile?> DownloadInvoiceAsync(
            long InvoiceId, 
            CancellationToken Token = default)
        {
            string _RelativeUri = $"{StringTable.GetString48()}{InvoiceId}";
            return await DownloadAsync(_RelativeUri, Token);
        }

        #region Utilities
        private async Task<TemporaryFile?> DownloadAsync(
            string RelativeUri, 
            CancellationToken Token = default)
        {
            // Stays null unless the document id, build, export and download stages all succeed.
            TemporaryFile? ret = default;

            string? DocumentId = await GetDocumentIdAsync(RelativeUri, Token);
            // A blank scraped id skips every later request and returns null.
            if(DocumentId.IsNotBlank())
            {
                bool IsSuccess = true;

                //Wait until finished building...
                while(true)
                {
                    // Polls once per second while the service sets RequestAgain, and keeps going
                    // as long as it does. A null response or null Result marks failure; otherwise
                    // the outer Success decides.
                    ResultJson<GetBuildStatusJson>? Result = 
                        await GetBuildStatusAsync(DocumentId, Token);

                    if(Result?.Result is not null)
                    {
                        if(Result.Result.RequestAgain)
                        {
                            await SafeDelay.DelayAsync(TimeSpans.OneSecond, Token);
                            continue;
                        }

                        IsSuccess = Result.Success;
                        break;
                    }

                    IsSuccess = false;
                    break;
                }//end while

                // JobId stays null after a failed build, so the export poll below is skipped
                // entirely.
                string? JobId = default;
                if(IsSuccess)
                {
                    JobId = await ExportAsync(DocumentId, Token);
                }//end if

                // Same polling pattern as the build loop; a blank job id from ExportAsync also
                // skips it and leaves the result null.
                while(JobId.IsNotBlank())
                {
                    ResultJson<GetExportStatusJson>? Result = 
                        await GetExportStatusAsync(JobId, Token);

                    if(Result?.Result is not null)
                    {
                        if(Result.Result.RequestAgain)
                        {
                            await SafeDelay.DelayAsync(TimeSpans.OneSecond, Token);
                            continue;
                        }

                        IsSuccess = Result.Success;
                        break;
                    }

                    IsSuccess = false;
                    break;
                }//end while

                // Both checks are needed: IsSuccess alone would still be true when the build
                // succeeded but ExportAsync returned no job id.
                if(IsSuccess && JobId.IsNotBlank())
                {
                    ret = await DownloadJobAsync(JobId, Token);
                }
            }

            return ret;
        }

        /// <summary>
        /// Posts the job id with GetContent set to false and returns whatever file GetFileAsync
        /// produces. Unlike the status payloads, this JSON is placed in the form unescaped.
        /// </summary>
        private Task<TemporaryFile?> DownloadJobAsync(
            string JobId, 
            CancellationToken Token)
        {
            //Define input to query...
            string _JsonRec =
                ConfiguredJsonSerializers.Default.Serialize(new { JobId, GetContent = false });
            Dictionary<string, string> _Input = new Dictionary<string, string>()
            {
                { StringTable.GetString49(), StringTable.GetString50() }, 
                { StringTable.GetString51(),  _JsonRec }
            };

            return GetFileAsync(
                GetUri(ReportUri)
                .HttpPost()
                .FormContent(_Input), 
                Token);
        }

        /// <summary>
        /// The JSON payload is passed through Uri.EscapeDataString before going into the form, and
        /// carries a Timeout of 105000 for the service to use.
        /// </summary>
        private Task<ResultJson<GetBuildStatusJson>?> GetBuildStatusAsync(
            string DocumentId,
            CancellationToken Token)
        {
            //Define input to query...
            string _JsonRec =
                Uri.EscapeDataString(ConfiguredJsonSerializers.Default.Serialize(new { DocumentId, Timeout = 105000 }));
            Dictionary<string, string> _Input = new Dictionary<string, string>()
            {
                { StringTable.GetString49(), StringTable.GetString52() }, 
                { StringTable.GetString51(),  _JsonRec }
            };

            return GetReportResponseJsonAsync<ResultJson<GetBuildStatusJson>?>(_Input, Token);
        }

        /// <summary>
        /// Mirrors GetBuildStatusAsync but sends the job id and uses a different StringTable value
        /// for the operation field.
        /// </summary>
        private Task<ResultJson<GetExportStatusJson>?> GetExportStatusAsync(
            string JobId,
            CancellationToken Token)
        {
            //Define input to query...
            string _JsonRec =
                Uri.EscapeDataString(ConfiguredJsonSerializers.Default.Serialize(new { JobId, Timeout = 105000 }));
            Dictionary<string, string> _Input = new Dictionary<string, string>()
            {
                { StringTable.GetString49(), StringTable.GetString53() }, 
                { StringTable.GetString51(),  _JsonRec }
            };

            return GetReportResponseJsonAsync<ResultJson<GetExportStatusJson>?>(_Input, Token);
        }

        /// <summary>
        /// The template object is serialized to a JSON string first, then embedded as a string
        /// property of the outer payload, so it arrives double-encoded. Value2 and Value3 carry
        /// identical entries. The export response's Result string is returned as the job id, or
        /// null when the response is null.
        /// </summary>
        private async Task<string?> ExportAsync(
            string DocumentId, 
            CancellationToken Token)
        {
            //Define input to query...
            var _JsonRec1 = new 
            {
                Value1 = new Dictionary<string, string>() { { StringTable.GetString64(), StringTable.GetString65() } },
                Value2 = new Dictionary<string, string>() { { StringTable.GetString66(), StringTable.GetString67() } },
                Value3 = new Dictionary<string, string>() { { StringTable.GetString66(), StringTable.GetString67() } }
            };

            string _JsonRec2 = 
                Uri.EscapeDataString(ConfiguredJsonSerializers.Default.Serialize(new { DocumentId, Template = ConfiguredJsonSerializers.Default.Serialize(_JsonRec1), Type = StringTable.GetString68(), InvisibleItems = Array.Empty<object>() }));
            Dictionary<string, string> _Input = new Dictionary<string, string>()
            {
                { StringTable.GetString49(), StringTable.GetString69() }, 
                { StringTable.GetString51(),  _JsonRec2 }
            };

            ExportJobJson?
            ret = await GetReportResponseJsonAsync<ExportJobJson?>(_Input, Token);

            return ret?.Result;
        }

        /// <summary>
        /// Shared by the status and export calls: posts the form fields to ReportUri and
        /// deserializes the response as TJson.
        /// </summary>
        private Task<TJson> GetReportResponseJsonAsync<TJson>(
            IDictionary<string, string> Input,
            CancellationToken Token)
        {
            return GetJsonAsync<TJson>(
                GetUri(ReportUri)
                .HttpPost()
                .FormContent(Input), 
                Token);
        }

        /// <summary>
        /// Built once and cached. The pattern captures letters and digits in group Value from text
        /// such as this.DocumentId = "ab12"; giving ab12. IgnoreCase also lets uppercase letters
        /// through, and the star allows an empty capture.
        /// </summary>
        private static Regex GetDocumentIdRegex { get; } = GetDocumentIdRegexFactory();
        [GeneratedRegex(
            @"this\.documentid\s*=\s*""(?<Value>([a-z0-9]*))"";", 
            RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase)]
        private static partial Regex GetDocumentIdRegexFactory();

        private static string ReportUri { get; } = StringTable.GetString54();

        /// <summary>
        /// Downloads the invoice page, runs the regex over it and normalizes a blank result to
        /// null, so callers only need a blank check.
        /// </summary>
        private async Task<string?> GetDocumentIdAsync(
            string RelativeUri, 
            CancellationToken Token)
        {
            string? ret = default;
            string? _DocumentId = 
              (await GetDownloadPageAsync(RelativeUri, Token))
              .Parse()
              .AsValues(GetDocumentIdRegex)
              .GetValue()
              .Coalesce();

            if(_DocumentId.IsNotBlank())
            {
                ret = _DocumentId;
            }

            return ret;
        }
        
        /// <summary>
        /// Builds the request from the relative URI without the HttpPost step used by the report
        /// calls, and returns the page text.
        /// </summary>
        private Task<string> GetDownloadPageAsync(
            string RelativeUri, 
            CancellationToken Token)
        {
            IHttpRequestMessageBuilder _Uri = GetUri(RelativeUri);
            return GetStringAsync(_Uri, Token);
        }
        #endregion
    }
}
