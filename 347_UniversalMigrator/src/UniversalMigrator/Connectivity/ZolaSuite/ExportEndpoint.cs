/*
 * Downloads a workbook export by replaying an ASP.NET form postback. DownloadAsync first GETs the
 * export page, then copies the input fields selected by InputNodeNames.AspNet into a form that
 * already holds the event target. It POSTs that form to the same address. The reply body is saved
 * to a temporary file, unless the final request address contains Error, in which case null comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using HtmlAgilityPack;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class ExportEndpoint : Endpoint
{
    public async Task<TemporaryFile> DownloadAsync(CancellationToken Token = default)
    {
        String relativeUri =
                $"/Admin/Reports/Workbook/Export";
        // The keys are case-insensitive, so a page field whose name differs from EventTarget only
        // in case cannot add a second entry.
        Dictionary<String, String> content =
            new(comparer: StringComparer.InvariantCultureIgnoreCase)
            {
                { InputNodeNames.EventTarget, "CU$ReportControl" }
            };

        HtmlDocument xml = await this.GetDownloadPageAsync(RelativeUri: relativeUri,
            Token: Token).DefaultAwait();

        // A page value is added only when its name is not already present, so the preset event
        // target always wins over the page's own value.
        foreach (InputNode node in xml.DocumentNode.GetInputNodeDictionary(
            use: InputNodeNames.AspNet).Values)
        {
            if (!content.ContainsKey(key: node.Name))
            {
                content[key: node.Name] = node.Value;
            }
        }

        // The POST sends the field values read from the page, so it must run after the GET.
        TemporaryFile? ret = await this.GetDownloadPackageAsync(RelativeUri: relativeUri,
            Content: content,
            Token: Token).DefaultAwait();

        return ret;
    }

    private async Task<HtmlDocument> GetDownloadPageAsync(
        String RelativeUri,
        CancellationToken Token)
    {
        String uriString = this.AbsoluteUri(RelativeUri: RelativeUri);
        IHttpRequestMessageBuilder builder =
            HttpRequestMessageBuilders.Default.HttpGet().Uri(uriString);
        HttpResponseMessage response =
            await this.ApiClient.DefaultClient.SendAsync(builder, Token: Token).DefaultAwait();
        String content = await response.Content.ReadAsStringAsync(cancellationToken: Token).DefaultAwait();
        HtmlDocument ret = new();

        ret.LoadHtml(html: content);

        return ret;
    }

    private async Task<TemporaryFile?> GetDownloadPackageAsync(
        String RelativeUri,
        Dictionary<String, String> Content,
        CancellationToken Token)
    {
        TemporaryFile? ret = null;
        Boolean shouldDownload = true;

        String uriString = this.AbsoluteUri(RelativeUri: RelativeUri);
        IHttpRequestMessageBuilder builder =
            HttpRequestMessageBuilders.Default.HttpPost().Uri(uriString).FormContent(
                Content: Content);

        HttpResponseMessage response =
            await this.ApiClient.DefaultClient.SendAsync(builder, Token: Token).DefaultAwait();
        // HttpClient puts the last request sent in RequestMessage, so after a redirect this is the
        // redirected address; when it holds Error, no file is read and null is returned.
        String? locUri = response.RequestMessage?.RequestUri?.ToString();

        if (locUri is not null && locUri.AsText().Contains(["Error"]))
        {
            shouldDownload = false;
        }

        if (shouldDownload)
        {
            ret = await response.Content.ReadAsTemporaryFileAsync(Token: Token).DefaultAwait();
        }

        return ret;
    }
}
