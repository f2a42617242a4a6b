/*
 * Holds the data for adding a version to a document. It extends EnvRequest with the version
 * number, name, description, extension, content source and size limit.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record DocumentVersionAddRequest : EnvRequest
{
    public long? Version { get; init; }
    public bool Official { get; init; } = true;
    /// <summary>
    /// The default factory returns Stream.Null, so a request with no content set supplies an empty
    /// stream.
    /// </summary>
    public Func<Stream> AcquireContent { get; init; } = () => Stream.Null;
    public string Version_Name { get; init; } = default!;
    public string Version_Description { get; init; } = default!;
    public string Version_Extension { get; init; } = default!;
    /// <summary>
    /// Declared with new, so code reading it through an EnvRequest reference gets the inherited
    /// member, not this ten-megabyte default.
    /// </summary>
    public new FileSizeLimit FileSizeLimit { get; init; } = FileSizeLimit.TenMegabytes;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Shows the request as approved when Official is true, which is the default.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Status.IsApproved(Official);
    }
}
