/*
 * Links a document id to the relative path, stream id and file name of its stored content.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

internal record DocumentPathJson : JsonRecord
{
    public long                 DocumentId { get; init; }
    public string               RelativeFilePath { get; init; }
    public long                 StreamId { get; init; }
    public string               SuiteFileName { get; init; }

    /// <summary>
    /// Debugger text adds DocumentId as the id part, because this record has no typed Id, and
    /// RelativeFilePath as the data part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(DocumentId).Data.Add(RelativeFilePath);
    }
}
