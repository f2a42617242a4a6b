/*
 * Result records that pair a success value with an optional exception, so an agent reports failure
 * as data instead of throwing.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare.Agents;

public record ReturnResult<T> : ReturnResult
{
    public required T Success { get; init; }

    public required Exception? Error { get; init; }
}

public record ReturnResult : DisplayRecord;
