/*
 * Immutable options for the email transform, set through init-only properties. Calling InvokeAsync
 * creates a MigrationEngine and runs it with these options, the logger and the cancellation token,
 * returning the engine's results as an async stream.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Transform.Email;

public record MigrationEngineOptions
    : MigrationEngineOptionsBase
{
    public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

    /// <summary>
    /// Switches for turning communications into document files, with separate flags for .eml and
    /// .msg output.
    /// </summary>
    public bool Communications_ConvertTo_DocumentFiles { get; init; }
    public bool Communications_ConvertTo_DocumentFiles_Output_Format_Eml { get; init; }
    public bool Communications_ConvertTo_DocumentFiles_Output_Format_Msg { get; init; }

    /// <summary>
    /// Switches for turning document files into communications, split by source format: .eml, .msg,
    /// other, or none.
    /// </summary>
    public bool DocumentFiles_ConvertTo_Communications { get; init; }
    public bool DocumentFiles_ConvertTo_Communications_Format_Eml { get; init; }
    public bool DocumentFiles_ConvertTo_Communications_Format_Msg { get; init; }
    public bool DocumentFiles_ConvertTo_Communications_Format_Other { get; init; }
    public bool DocumentFiles_ConvertTo_Communications_Format_None { get; init; }
    /// <summary>
    /// For the None format, this delegate receives a DocumentFilePacket frame and returns the
    /// frames to emit for it.
    /// </summary>
    public Func<Frame<DocumentFilePacket>, List<Frame>> DocumentFiles_ConvertTo_Communications_Format_None_Template { get; init; }

    public bool DocumentFiles_ConvertTo_Communications_Include_Attachments { get; init; }

    /// <summary>
    /// A fresh engine is built on every call, so no engine state carries over between invocations.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
    {
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
