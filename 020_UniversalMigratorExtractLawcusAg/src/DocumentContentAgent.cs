/*
 * Streams document-content records from the DocumentApiQuery cache and, for each one, downloads
 * the file through the default API client scope. It then emits one DocumentContentPacket frame
 * that carries the downloaded relative path and the record's metadata. A record emits nothing if
 * there is no default scope, no file location, content inclusion is off or the download returns no
 * usable path. The public override only picks the scope, and the private overload does the
 * download and the mapping.
 */
#nullable disable
#pragma warning disable CS4014
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;


internal class DocumentContentAgent : Agent<DocumentContentJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    public required DocumentApiQuery Cache { protected get; init; }

    public required MatterBaseApiCache Matters { protected get; init; }


    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.None;


    protected override IAsyncEnumerable<object> ConvertItemAsync
    (
        DocumentContentJson Input,
        QueryExtractorInputContext InputContext
    )
    {
        // Starts out empty, so when ApiClients.DefaultScope is null the record yields no frames
        // instead of failing.
        var x = AsyncEnumerable.Empty<object>();

        if (ApiClients.DefaultScope is { } Scope)
        {
            x = ConvertItemAsync(Input, InputContext, Scope);
        }

        return x;
    }


    /// <summary>
    /// Does the work once a scope exists: at most one download and at most one frame per record.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertItemAsync
    (
        DocumentContentJson Input,
        QueryExtractorInputContext InputContext,
        ApiClientScope Scope
    )
    {
        // Downloads only when the record has a File_Location and content inclusion is on;
        // otherwise Attachment stays null and nothing is fetched.
        var Attachment = Input.File_Location is not null && Include_DocumentContent.Includes ? await Task.Run(() => Scope.DocumentContent.DownloadAsync(Input.File_Location)): null;
        var Path = Attachment is not null ? Attachment.RelativePath : null;

        // A blank or missing relative path means there is no stored content, so no packet is
        // produced for this record.
        if (!string.IsNullOrWhiteSpace(Path))
        {
            yield return new Frame<DocumentContentPacket>()
                .With( x =>
                {
                    x.Original.Id = Input.Id.Null<string>();

                    // Missing size and title fall back to 0 and an empty string, so the packet
                    // never carries nulls for them.
                    x.Original.Size = Input.Size ?? 0;

                    x.Original.Title = Input.Title ?? "";

                    // The note id goes into the Misc bag under the "NoteID" key, because the
                    // packet has no dedicated field for it.
                    x.Original.Misc["NoteID"] = Input.Note_Id.Null<string>();

                    // File.Name receives the storage-relative path of the downloaded content, not
                    // the document title.
                    x.Original.File.Name = Path;
                    // Adds the leading dot to the bare extension: "pdf" becomes ".pdf", and a null
                    // File_Extension gives just ".".
                    x.Original.File.Extension = $".{Input.File_Extension}";

                    x.Original.Modified.At = Input.Modified_At;
                    x.Original.Modified.By = PolymorphicIds.FromUser(Input.Modified_By);

                    x.Original.Created.At = Input.Created_At;
                    x.Original.Created.By = PolymorphicIds.FromUser(Input.Created_By);

                    // The whole raw record is kept as serialized source content alongside the
                    // mapped fields.
                    x.Source.Content = Serialize(Input);
                })
                .Create()
            ;
        }
    }


    protected override IAsyncEnumerable<DocumentContentJson> GetItemsAsync
    (
        CancellationToken Token
    )
    {
        // Items come straight from the injected query; the cancellation token is not passed on.
        return Cache;
    }
}
